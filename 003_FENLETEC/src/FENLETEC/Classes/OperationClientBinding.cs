/*
 * Links an operation to a client by id for saving, or holds the number, date, title and client
 * name of a joined row for display. SetOperationClients replaces all links of one operation and
 * runs the whole batch in a single Query call. Any exception is shown in a message box rather than
 * rethrown.
 */
using System;
using System.Collections;
using FENLETEC.DataBase;

namespace FENLETEC.Classes {
	public sealed class OperationClientBinding {
		private long operation;
		private long client;
		private string numer;
		private System.DateTime date;
		private string title;
		private string klient;

		public string Number {
			get { return numer; }
			set { numer = value; }
		}

		public DateTime Date {
			get { return date; }
			set { date = value; }
		}

		public string Title {
			get { return title; }
			set { title = value; }
		}

		public string Klient {
			get { return klient; }
			set { klient = value; }
		}

		public OperationClientBinding() {
			this.operation = 0;
			this.client = 0;
		}

		public OperationClientBinding(long operation, long client) {
			this.operation = operation;
			this.client = client;
		}

		/// <summary>
		/// This display constructor leaves the operation and client ids at their default of 0.
		/// </summary>
		public OperationClientBinding(string numer, DateTime date, string title, string klient) {
			this.numer = numer;
			this.date = date;
			this.title = title;
			this.klient = klient;
		}

		public ArrayList Save() {
			ArrayList list = new ArrayList();
			// The first value is an empty string, followed by the operation id and the client id.
			list.Add("INSERT INTO Powiazanie_czynnosc_klient VALUES ('','" + operation + "','" + client + "')");
			return list;
		}

		public static void SetOperationClients(ClientDataCollection clients, long operation) {
			Queries queries = new Queries();
			try {
				queries.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci='" + operation + "'");
				// The record is loaded once before the loop, so every client save uses the same
				// object, and it is saved once after the loop.
				LastIdData last = new LastIdData(); last.Load();
				foreach(ClientData data in clients) {
					long client = data.Save(last);
					OperationClientBinding binding = new OperationClientBinding(operation, client);
					queries.AddRange(binding.Save());
				}
				last.Save();

				// Nothing runs until here, so the delete precedes all inserts in the same batch.
				DataBase.DataBaseEx.Query(queries);
			} catch(Exception e) {
				System.Windows.Forms.MessageBox.Show(e.ToString());
			}
		}
	}
}
