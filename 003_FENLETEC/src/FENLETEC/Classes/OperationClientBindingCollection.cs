/*
 * Holds operation-client rows read from the database for one date or a date range, built through
 * the static Create overloads. Each public Create runs one query joining operations, their client
 * links and the client archive, keeping only status DZISIEJSZY or ARCHIWUM. The resulting reader
 * goes to the private Create, which turns each row into a display-form binding and closes the
 * reader. The nazwisko flag sets the order: when true, client surname, then first name, then
 * operation id; when false, operation id first.
 */
using System;
using System.Collections;
using MySQLDriverCS;

namespace FENLETEC.Classes {
	public sealed class OperationClientBindingCollection : CollectionBase {
		public OperationClientBinding this[int index] {
			get {
				return (OperationClientBinding)InnerList[index];
			}
			// Assignment first tries to replace in place. If that throws, for example when index
			// equals Count, the value is inserted instead, which appends at Count.
			set {
				try {
					InnerList[index] = value;
				} catch {
					InnerList.Insert(index, value);
				}
			}
		}

		public int Add(OperationClientBinding binding) {
			return this.List.Add(binding);
		}

		public void Remove(OperationClientBinding binding) {
			this.List.Remove(binding);
		}

		/// <summary>
		/// Defaults to ordering by client surname; the catch only rethrows.
		/// </summary>
		public static OperationClientBindingCollection Create(DateTime date) {
			try { return Create(date, true); } catch(Exception e) { throw e; }
		}

		public static OperationClientBindingCollection Create(DateTime start, DateTime end) {
			try { return Create(start, end, true); } catch(Exception e) { throw e; }
		}

		public static OperationClientBindingCollection Create(DateTime date, bool nazwisko) {
			MySQLDataReader reader;
			try {
				if(nazwisko == true) {
					// The date is converted with Convertions.DateRToM before going into the query
					// text and matched for equality.
					reader = DataBase.DataBaseEx.Query("SELECT numer_repertorium, data, tytul, nazwa FROM Czynnosc INNER JOIN Powiazanie_czynnosc_klient ON Czynnosc.id_czynnosci=Powiazanie_czynnosc_klient.id_czynnosci INNER JOIN Klient_archiwum ON Powiazanie_czynnosc_klient.id_klienta=Klient_archiwum.id_klienta WHERE data='" + Convertions.DateRToM(date) + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') ORDER BY Klient_archiwum.nazwisko, Klient_archiwum.imie, Czynnosc.id_czynnosci");
				} else {
					reader = DataBase.DataBaseEx.Query("SELECT numer_repertorium, data, tytul, nazwa FROM Czynnosc INNER JOIN Powiazanie_czynnosc_klient ON Czynnosc.id_czynnosci=Powiazanie_czynnosc_klient.id_czynnosci INNER JOIN Klient_archiwum ON Powiazanie_czynnosc_klient.id_klienta=Klient_archiwum.id_klienta WHERE data='" + Convertions.DateRToM(date) + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') ORDER BY Czynnosc.id_czynnosci, Klient_archiwum.nazwisko, Klient_archiwum.imie");
				}
				return Create(reader);
			} catch(Exception e) { throw e; }
		}

		public static OperationClientBindingCollection Create(DateTime start, DateTime end, bool nazwisko) {
			MySQLDataReader reader;
			OperationClientBindingCollection collection;
			try {
				if(nazwisko == true) {
					// Both bounds of the range are inclusive.
					reader = DataBase.DataBaseEx.Query("SELECT numer_repertorium, data, tytul, nazwa FROM Czynnosc INNER JOIN Powiazanie_czynnosc_klient ON Czynnosc.id_czynnosci=Powiazanie_czynnosc_klient.id_czynnosci INNER JOIN Klient_archiwum ON Powiazanie_czynnosc_klient.id_klienta=Klient_archiwum.id_klienta WHERE data>='" + Convertions.DateRToM(start) + "' AND data<='" + Convertions.DateRToM(end) + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') ORDER BY Klient_archiwum.nazwisko, Klient_archiwum.imie, Czynnosc.id_czynnosci");
				} else {
					reader = DataBase.DataBaseEx.Query("SELECT numer_repertorium, data, tytul, nazwa FROM Czynnosc INNER JOIN Powiazanie_czynnosc_klient ON Czynnosc.id_czynnosci=Powiazanie_czynnosc_klient.id_czynnosci INNER JOIN Klient_archiwum ON Powiazanie_czynnosc_klient.id_klienta=Klient_archiwum.id_klienta WHERE data>='" + Convertions.DateRToM(start) + "' AND data<='" + Convertions.DateRToM(end) + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') ORDER BY Czynnosc.id_czynnosci, Klient_archiwum.nazwisko, Klient_archiwum.imie");
				}

				collection = Create(reader);
			} catch(Exception e) { throw e; }

			return collection;
		}

		private static OperationClientBindingCollection Create(MySQLDataReader reader) {
			OperationClientBindingCollection collection = new OperationClientBindingCollection();
			while(reader.Read()) {
				// Every column is read through ToString, so the date arrives as text before
				// Convertions.DateMToR turns it back into a DateTime.
				collection.Add(new OperationClientBinding(reader["numer_repertorium"].ToString(), Convertions.DateMToR(reader["data"].ToString()), reader["tytul"].ToString(), reader["nazwa"].ToString()));
			}
			// The reader is closed only after every row has been read.
			reader.Close();
			return collection;
		}
	}
}
