using System;
using System.Windows.Forms;
using MySQLDriverCS;
using FENLETEC.Classes.BasicData;

namespace FENLETEC.Classes.DataBase
{
	/// <summary>
	/// Obiekt zawierający rodzaj, specialny lub główny, danej czynności notarialnej
	/// </summary>
	public sealed class Rodzaj: IComparable
	{
		#region Pola

		// id rodzaju
		private long id;
		// numer rodzaju
		private long numer;
		// nazwa rodzaju
		private string nazwa;
		// status rodzaju
		private StatusRodzaju.Typ status;
		// czy rodzaj jest nadrzędny
		private bool nadrzedny;

		#endregion

		#region Właściwości

		public long IdRodzaju
		{
			get{return this.id;}
		}

		public long Numer
		{
			get{return this.numer;}
			set{this.numer = value;}
		}

		public string Nazwa
		{
			get{return this.nazwa;}
			set{this.nazwa = value;}
		}

		public StatusRodzaju.Typ Status
		{
			get{return this.status;}
			set{this.status = value;}
		}

		public bool CzyNadrzedny
		{
			get{return this.nadrzedny;}
			set{this.nadrzedny = value;}
		}

		#endregion

		#region Konstruktory

		public Rodzaj(): this(0, 0, "", StatusRodzaju.Typ.SPECJALNY, false)
		{
		}

		/// <summary>
		/// Ustawienie pól klasy Rodzaj
		/// </summary>
		/// <param name="id">id rodzaju</param>
		/// <param name="numer">numer rodzaju</param>
		/// <param name="nazwa">nazwa rodzaju</param>
		/// <param name="status">STatus rodzaju, patrz. FENLETEC.Classes.BasicData.StatusRodzaju.Typ</param>
		/// <param name="nadrzedny">Czy rodzaj jest nadrzędny</param>
		public Rodzaj(long id, long numer, string nazwa, StatusRodzaju.Typ status, bool nadrzedny)
		{
			this.id = id;
			this.numer = numer;
			this.nazwa = nazwa;
			this.status = status;
			this.nadrzedny = nadrzedny;
		}

		/// <summary>
		/// Konstruktor kopiujący
		/// </summary>
		/// <param name="rodzaj">Obiekt Rodzaj</param>
		public Rodzaj(Rodzaj rodzaj): this(rodzaj.id, rodzaj.numer, rodzaj.nazwa, rodzaj.status, rodzaj.nadrzedny)
		{
		}

		#endregion

		#region Metody

		/// <summary>
		/// Służy do "podzielenia" kolekcji, sprawdza id rodzaju. 
		/// </summary>
		/// <param name="obj">Obiekt Rodzaj</param>
		/// <returns>Intiger</returns>
		public int CompareTo(object obj)
		{
			if(obj == null)
			{
				throw new Exception("Rodzaj: Nie zainicjowana zmienna 'obj'");
			}

			if(!(obj is Rodzaj))
			{
				throw new Exception("Rodzaj: Zmienna 'obj' nie jest typu 'Rodzaj'");
			}

			Rodzaj rodzaj = (Rodzaj)obj;

			// Orders by id alone, ascending; numer, nazwa and status play no part.
			if(this.id == rodzaj.id)
			{
				return 0;
			}
			else
			{
				return (this.id < rodzaj.id) ? -1 : 1;
			}
		}

		/// <summary>
		/// Sprawdzenie czy obiekty są sobie równe
		/// </summary>
		/// <param name="obj">obiekt Rodzaj</param>
		/// <returns>bool</returns>
		public override bool Equals(object obj)
		{
			// Throws for null or a non-Rodzaj instead of returning false.
			if(obj == null)
			{
				throw new Exception("Rodzaj: Nie zainicjowana zmienna 'obj'");
			}

			if(!(obj is Rodzaj))
			{
				throw new Exception("Rodzaj: Zmienna 'obj' nie jest typu 'Rodzaj'");
			}

			Rodzaj rodzaj = (Rodzaj)obj;

			// Two objects with id 0 are never equal, not even an object compared with itself.
			// Otherwise equality is by id alone and the other fields are ignored.
			if(this.id == rodzaj.id && this.id != 0)
			{
				return true;
			}
				
			return false;
		}

		public override int GetHashCode()
		{
			try
			{
				// Ids outside the int range overflow Convert.ToInt32 and hash to 0, e.g.
				// 3000000000 gives 0.
				return Convert.ToInt32(this.id);
			}
			catch
			{
				return 0;
			}
		}

		public static bool operator == (Rodzaj a, Rodzaj b)
		{
			// Two nulls are equal and one null is not, so Equals is reached only with both set.
			// Any exception from Equals yields false.
			if((object)a == null || (object)b == null)
			{
				return (object)a == (object)b;
			}

			try
			{
				return a.Equals(b);
			}
			catch
			{
				return false;
			}
		}

		public static bool operator != (Rodzaj a, Rodzaj b)
		{
			return !(a==b);
		}

		public override string ToString()
		{
			// numer is padded to two digits, so 5 gives "05 - nazwa", while 123 stays "123".
			return this.numer.ToString().PadLeft(2, '0') + " - " + this.nazwa;
		}

		public string ToString(bool all)
		{
			if(all)
			{
				return "Dane rodzaju:\n\n" +
					"Id rodzaju: " + this.id.ToString() + "\n" + 
					"Numer rodzaju: " + this.numer.ToString() + "\n" + 
					"Nazwa rodzaju: " + this.nazwa + "\n" + 
					"Status rodzaju: " + this.status.ToString() + "\n" + 
					"Czy nadrzędny: " + this.nadrzedny.ToString();
			}
			else
			{
				return this.ToString();
			}
		}

		#endregion

		#region Metody zapisu, odczytu from-to db

		/// <summary>
		/// Zapis danych do powiązań czynność-rodzaj w bazie danych
		/// </summary>
		/// <param name="idCzynnosci">id czynności notarialnej</param>
		/// <returns></returns>
		public FENLETEC.DataBase.Queries Save(long idCzynnosci)
		{
			// Both ids must be positive, so an object from the default constructor cannot be
			// saved. IdRodzaju has no setter, so the id comes only from a constructor.
			if(idCzynnosci <= 0)
			{
				throw new Exception("Rodzaj: Id czynności nie zostało ustawione");
			}

			if(this.id <= 0)
			{
				throw new Exception("Rodzaj: Id rodzaju nie zostało ustawione");
			}
			
			// The last column stores the superior flag as '1' or '0'. The query is only built
			// here, not executed.
			if(this.nadrzedny)
			{
				return new FENLETEC.DataBase.Queries("INSERT INTO Powiazanie_czynnosc_rodzaj VALUES('','" + idCzynnosci.ToString() + "','" + this.id.ToString() + "','1')");
			}
			else
			{
				return new FENLETEC.DataBase.Queries("INSERT INTO Powiazanie_czynnosc_rodzaj VALUES('','" + idCzynnosci.ToString() + "','" + this.id.ToString() + "','0')");
			}

		}

		/// <summary>
		/// Tworzy obiekt Rodzaj w oparciu o dane zwrócone przez MySQLDriverCS.MySQLDataReader
		/// </summary>
		/// <param name="reader">Obiekt MySQLDriverCS.MySQLDataReader</param>
		/// <returns>Obiekt FENLETEC.Classes.DataBase.Rodzaj</returns>
		public static Rodzaj Create(MySQLDataReader reader)
		{
			try
			{
				bool nadrz = true;
				
				try
				{
					// A missing, empty or non-numeric czy_nadrzedny counts as not superior, and
					// any nonzero number counts as superior. Failures in the other columns still
					// propagate.
					int i = Convert.ToInt32(reader["czy_nadrzedny"].ToString());

					if(i == 0)
					{
						nadrz = false;
					}
				}
				catch
				{
					nadrz = false;
				}
				
				return new Rodzaj(Convert.ToInt64(reader["id_rodzaju"].ToString()),
					Convert.ToInt64(reader["numer"].ToString()),
					reader["nazwa"].ToString(),
					StatusRodzaju.Create(Convert.ToInt32(reader["status"].ToString())),
					nadrz);
			}
			catch(Exception e)
			{
				throw(e);
			}
		}

		#endregion
	}
}
