/*
 * Combines an invoice record with the service-provider and client records it points to, so they
 * are built, copied, loaded and saved together. Loading by id reads the invoice first and then
 * fetches the provider and client by the ids it holds, while loading from a reader builds all
 * three from that one reader. Saving copies the provider and client ids into the invoice record
 * and passes it to that record's own Save with the shared OstatnieId counters, returning the
 * queries it produces.
 */
using System;
using MySQLDriverCS;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.BasicData
{
    public sealed class Faktura
    {
        private FENLETEC.Classes.DataBase.Faktura dane;
        private FENLETEC.Classes.DataBase.Uslugodawca uslugodawca;
        private FENLETEC.Classes.DataBase.Klient klient;

        public FENLETEC.Classes.DataBase.Faktura Dane
        {
            get { return dane; }
            set { dane = value; }
        }
        public FENLETEC.Classes.DataBase.Uslugodawca Uslugodawca
        {
            get { return uslugodawca; }
            set { uslugodawca = value; }
        }
        public FENLETEC.Classes.DataBase.Klient Klient
        {
            get { return klient; }
            set { klient = value; }
        }

        /// <summary>
        /// Starts with new empty sub-records, so the three properties are not null until a caller
        /// replaces them.
        /// </summary>
        public Faktura()
            : this(
                  new FENLETEC.Classes.DataBase.Faktura(),
                  new FENLETEC.Classes.DataBase.Uslugodawca(),
                  new FENLETEC.Classes.DataBase.Klient())
        {
        }

        public Faktura(
            FENLETEC.Classes.DataBase.Faktura dane,
            FENLETEC.Classes.DataBase.Uslugodawca uslugodawca,
            FENLETEC.Classes.DataBase.Klient klient)
        {
            this.dane = dane;
            this.uslugodawca = uslugodawca;
            this.klient = klient;
        }
        /// <summary>
        /// Only the invoice record is rebuilt, through its own copy constructor with the given
        /// flag; the provider and client objects are shared with the source, so changes to either
        /// are seen by both instances.
        /// </summary>
        public Faktura(Faktura faktura, Boolean same)
        {
            this.dane = new FENLETEC.Classes.DataBase.Faktura(faktura.dane, same);
            this.uslugodawca = faktura.uslugodawca;
            this.klient = faktura.klient;
        }
        public Faktura(Faktura faktura)
            : this(faktura, false)
        {
        }

        public override String ToString()
        {
            return "Faktura:\n\n"
                + dane.ToString()
                + "\n\n" + uslugodawca.ToString()
                + "\n\n" + klient.ToString();
        }

        /// <summary>
        /// The ids are copied at save time rather than when the properties are set, so reassigning
        /// Uslugodawca or Klient takes effect on the next save.
        /// </summary>
        public FENLETEC.DataBase.Queries Save(OstatnieId last)
        {
            try
            {
                dane.IdUslugodawcy = uslugodawca.IdUslugodawcy;
                dane.IdKlienta = klient.IdKlienta;
                return dane.Save(last);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static Faktura Create(long id)
        {
            try
            {
                Faktura ret = new Faktura();
                ret.dane = FENLETEC.Classes.DataBase.Faktura.Create(id);
                // An id of 0 counts as no link: the empty object from the default constructor is
                // kept instead of loading one.
                if (ret.dane.IdUslugodawcy != 0)
                {
                    ret.uslugodawca = FENLETEC.Classes.DataBase.Uslugodawca.Create(ret.dane.IdUslugodawcy);
                }
                if (ret.dane.IdKlienta != 0)
                {
                    ret.klient = FENLETEC.Classes.DataBase.Klient.Create(ret.dane.IdKlienta);
                }
                return ret;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// All three sub-records are built from the same reader in turn, so the caller positions it
        /// on the wanted row beforehand.
        /// </summary>
        public static Faktura Create(MySQLDataReader reader)
        {
            try
            {
                return new Faktura(
                    FENLETEC.Classes.DataBase.Faktura.Create(reader),
                    FENLETEC.Classes.DataBase.Uslugodawca.Create(reader),
                    FENLETEC.Classes.DataBase.Klient.Create(reader));
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
