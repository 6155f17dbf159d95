/*
 * Declares four plain enums; each ends in a none or None member, yet an unset enum field defaults
 * to its first member, value zero.
 */
namespace FENLETEC.Edytor.Doc
{
	public enum RodzajOplaty
	{
		oplata_pcc,
		oplata_sd,
		oplata_skarbowa,
		oplata_sadowa,
		oplata_notarialna,
		oplata_zakw,
		oplata_vat,
		suma,
		none
	}

	public enum TypElementu
	{
		Tytul,
		Statystyka,
		Notariusz,
		Data,
		Osoba,
		Paragraf,
		Oplata,
		Suma,
		Error,
		None
	}

	public enum ElOsobaPartType {
		Imie,
		Nazwisko,
		Opis,
		None
	}

	public enum ElOplatyPartType {
		TEXT,
		KWOTA,
		VRBLE,
		None
	}
}
