/*
 * Holds a document id, a name, a surname, a text and a position in the document; the first four
 * are set once in the constructor and exposed read-only, while the position is a public field that
 * can be changed afterwards.
 */
namespace FENLETEC.Edytor.Tools {
    public class ClientFromDoc {
        public int pozycjaWDokumencie;
        private int mDocId;
        private string mName;
        private string mSurname;
        private string mText;

        public ClientFromDoc(int docIdPar, string namePar, string surnamePar, string textPar, int pozycja) {
            mDocId = docIdPar;
            mName = namePar;
            mSurname = surnamePar;
            mText = textPar;
            pozycjaWDokumencie = pozycja;
        }

        public int DocId {
            get { return mDocId; }
        }

        public string Name {
            get { return mName; }
        }

        public string Surname {
            get { return mSurname; }
        }

        public string Text {
            get { return mText; }
        }
    }
}
