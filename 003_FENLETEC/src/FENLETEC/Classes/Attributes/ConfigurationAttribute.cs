/*
 * Marks a settings property with its XML element name, whether it is a single element or a group,
 * and the kind of value it holds. The three values are fixed in the constructor and can only be
 * read back.
 */
using System;

namespace FENLETEC.Classes.Attributes
{
	/// <summary>
	/// Oznacza wlasciwosc ustawien: nazwe elementu XML, rodzaj (element lub grupa) i typ wartosci
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ConfigurationAttribute : Attribute
	{
		public enum ConfigurationType { Element, Group }

		public enum ElementType { None, Character, Currency, Boolean, Numeric, LongNumeric }

		private string name;
		private ConfigurationType type;
		private ElementType element;

		public ConfigurationAttribute(string name, ConfigurationType type, ElementType element)
		{
			this.name = name;
			this.type = type;
			this.element = element;
		}

		public string Name
		{
			get { return name; }
		}

		public ConfigurationType Type
		{
			get { return type; }
		}

		public ElementType Element
		{
			get { return element; }
		}
	}
}
