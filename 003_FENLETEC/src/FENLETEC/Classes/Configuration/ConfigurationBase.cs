using System;
using System.Xml;
using System.Reflection;
using FENLETEC.Classes.Attributes;
namespace FENLETEC.Classes.Configuration
{
	/// <summary>
	/// Settings classes expose their values as public properties marked with
	/// ConfigurationAttribute. The attribute Name is the XML element name used both to read and to
	/// write the value.
	/// </summary>
	public abstract class ConfigurationBase
	{
		// Odczytuje ustawienia z pliku konfiguracyjnego
		public abstract ConfigurationBase ReadConfiguration(XmlTextReader reader);

		// Ustawia wlasciwosc o nazwie 'name' odczytana z 'reader'. Jesli 'name' jest nazwa
		// grupy, zwraca te nazwe, aby grupa mogla zostac odczytana osobno; w przeciwnym razie null.
		protected string SetParameter(string name, XmlTextReader reader, ConfigurationBase configuration)
		{
			// Reflection runs on the runtime type, so properties declared in the derived settings
			// class are found here.
			PropertyInfo[] properties = 
				( this.GetType() ).GetProperties( BindingFlags.Public | BindingFlags.Instance );

			foreach( PropertyInfo property in properties )
			{
				object[]  attributes = property.GetCustomAttributes( typeof(ConfigurationAttribute), false);
				if( attributes.Length > 0 )
				{
					foreach( ConfigurationAttribute configurAttribute in attributes )
					{
						if( configurAttribute.Name == name )
						{
							// grupa ustawien - odczyt pozostawiony wywolujacemu
							if( configurAttribute.Type == ConfigurationAttribute.ConfigurationType.Group &&
								configurAttribute.Element == ConfigurationAttribute.ElementType.None )
							{
								// Returning the name without reading leaves the reader on the
								// group's start tag. The caller then hands the reader to the group
								// object's own ReadConfiguration.
								return name;
							}
										
							// pojedynczy element - odczyt wartosci i konwersja do typu elementu
							if( configurAttribute.Type == ConfigurationAttribute.ConfigurationType.Element )
							{
								// ReadElementString consumes the whole element including its end
								// tag, so the caller's next Read lands after it. It throws if the
								// current node is not a start element with this name.
								string val = reader.ReadElementString(name);
								object configurValue = null;
								// ElementType.None, or any type not listed, leaves the value null
								// and the property unchanged.
								switch( configurAttribute.Element )
								{
									case ConfigurationAttribute.ElementType.Character:
									{
										configurValue = val;
										break;
									}
										
									case ConfigurationAttribute.ElementType.Currency:
									{
										// Parsed with the current culture, the same one
										// WriteConfiguration uses through ToString. So 12.5
										// written as "12,5" reads back only under a culture that
										// uses a comma.
										configurValue = Convert.ToDouble(val);
										break;
									}
										
									case ConfigurationAttribute.ElementType.Boolean:
									{
										configurValue = Convert.ToBoolean(val);
										break;
									}
										
									case ConfigurationAttribute.ElementType.Numeric:
									{
										// Empty text throws FormatException, and values beyond the
										// Int32 range throw OverflowException.
										configurValue = Convert.ToInt32(val);
										break;
									}
										
									case ConfigurationAttribute.ElementType.LongNumeric:
									{
										configurValue = Convert.ToInt64(val);
										break;
									}
								}
								// The property needs a public setter for GetSetMethod to return
								// one.
								if( configurValue != null )
								{
									// wywoluje funkcje set danej wlasciwosci
									property.GetSetMethod().Invoke(configuration, new object[] {configurValue});
								}
							}
						}
					} // for foreach atrybuty danego elementu
				}
			} // for foreach elementy zewnetrzne 
			// Null covers both a value already set and a name that no property claims.
			return null;
		} // method body

		// Zapisuje ustawienia konfiguracji do pliku 'writer'
		public virtual void WriteConfiguration(XmlTextWriter writer)
		{
			// Pobranie wszystkich property z obiektu
			PropertyInfo[] properties = 
				( this.GetType() ).GetProperties( BindingFlags.Public | BindingFlags.Instance );

			// Element order follows GetProperties, which is not guaranteed. Reading matches by
			// name, so the order in the file does not matter.
			foreach( PropertyInfo property in properties )
			{
				// Pobranie wszystkich atrybutów Configuration dla danej property
				object[]  attributes = property.GetCustomAttributes( typeof(ConfigurationAttribute), false);
				
				// Jeżeli liczba atrybutów jest większa od 0
				if( attributes.Length > 0 )
				{
					// Przejście po wszystkich atrybutach odnoszących się do danej property
					foreach( ConfigurationAttribute attribute in attributes )
					{
						// Pobranie z obiektu zapisywanego wartości tej property
						object val = property.GetGetMethod().Invoke(this, null);

						// Sprawdzenie czy trzeba zapisywać obiekt grupy, czy pojedynczą wartość
						if( attribute.Type == ConfigurationAttribute.ConfigurationType.Group )
						{
							// Grupa ustawień konfiguracji
							if( val is ConfigurationBase )
							{
								// Zapis znacznika grupy
								writer.WriteStartElement(attribute.Name);

								// Zapis grupy (wywołanie metody WriteConfiguration obiektu grupy)
								( (ConfigurationBase) val ).WriteConfiguration(writer);

								// Koniec grupy
								writer.WriteEndElement();
							}
							else
								throw new Exception("ConfigurationBase: Błąd zapisu pliku konfiguracyjnego");
						}
						else if( attribute.Type == ConfigurationAttribute.ConfigurationType.Element )
						{
							// Element konfiguracji musi mieć określony typ
							if( attribute.Element == ConfigurationAttribute.ElementType.None )
								throw new Exception("ConfigurationBase: Błąd zapisu pliku konfiguracyjnego");

							// Zapis wartości elementu w pliku
							writer.WriteElementString(attribute.Name, val.ToString());
						}
						else
							throw new Exception("ConfigurationBase: Błąd zapisu pliku konfiguracyjnego");

					} // for foreach atrybuty danego elementu
				}
			} // for foreach elementy zewnetrzne 
		} // method body

	} // class
} // namespace
