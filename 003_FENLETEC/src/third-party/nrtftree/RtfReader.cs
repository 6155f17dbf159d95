using System.IO;

namespace Net.Sgoliver.NRtfTree
{
    /// <summary>
    /// Stores an RTF command token from the input file
    /// </summary>
    public class RtfToken
    {
        /// <summary>
        /// Token type (GROUP_START, KEYWORD, CONTROL, GROUP_END, TEXT)
        /// </summary>
        public TOKEN_TYPE type;
        /// <summary>
        /// Token name
        /// </summary>
        public string key;
        /// <summary>
        /// Indicates if the token has an associated parameter
        /// </summary>
        public bool hasParam;
        /// <summary>
        /// Parameter of the token
        /// </summary>
        public int param;

        /// <summary>
        /// Class constructor
        /// </summary>
        public RtfToken()
        {
            // NONE is not handled by Parse, which treats it as an unknown token.
            type = TOKEN_TYPE.NONE;
            key = "";
            hasParam = false;
            param = 0;
        }
    }

    /// <summary>
    /// Receives the stream of tokens received from the lexer and invokes
    /// the selected SAR methods in the proper order
    /// </summary>
    public class RtfReader
    {
        /// <summary>
        /// RTF file
        /// </summary>
        private TextReader rtf;
        /// <summary>
        /// Token analyzer
        /// </summary>
        private RtfLex lex;
        /// <summary>
        /// Token read from file
        /// </summary>
        private RtfToken tok;
        /// <summary>
        /// Pointer to the SAR object which will receive readed tokens
        /// </summary>
        /// <remarks>
        /// This class does not own the pointer, just has a reference to the
        /// object. It will not destroy the object after parsing the document
        /// </remarks>
        private SARParser reader;

        //Constructor

        /// <summary>
        /// Default constructorBase class constructor
        /// </summary>
        /// <param name="reader">SAR object which will receive readed tokens
        /// through the public methods
        /// </param>
        public RtfReader(SARParser reader)
        {
            this.lex = null;
            this.tok = null;
            this.rtf = null;
            this.reader = reader;
        }

        /// <summary>
        /// Opens the input RTF file and the "lexical analizer" in order to be
        /// read
        /// </summary>
        /// <param name="path">Path to the input RTF text file</param>
        /// <returns>Operation result</returns>
        public int LoadRtfFile(string path)
        {
            int ret = 0;

            // Always returns 0. A missing or unreadable file surfaces as an exception from
            // StreamReader.
            this.rtf = new StreamReader(path);
            this.lex = new RtfLex(this.rtf);

            return ret;
        }

        /// <summary>
        /// Same as LoadRtfFile, but the lexer reads from the given string.
        /// </summary>
        public int LoadRtfText(string text)
        {
            int ret = 0;

            this.rtf = new StringReader(text);
            this.lex = new RtfLex(this.rtf);

            return ret;
        }

        /// <summary>
        /// Reads every token from the input file and invokes the corresponding
        /// methods from the attached SAR object
        /// </summary>
        /// <returns>Operation result</returns>
        /// <remarks>
        /// This method has to be called after loading the input file with the
        /// LoadRtfFile() method. The parser will read the file and call in
        /// order every method in the SAR object related to every token.<br/>
        /// After reading the full file EndRtfDocument() is called.
        /// </remarks>
        public int Parse()
        {
            // One of the Load methods must be called first, because lex is null until then.
            int ret = 0;

            //Call the "start document" method of the SAR object
            this.reader.StartRtfDocument();

            //Get the next token (checks errors) and enter the loop if correct
            tok = this.lex.nextToken();
            // The loop ends only at the EOF token. Each other token calls exactly one SAR method,
            // in input order.
            for (; tok.type != TOKEN_TYPE.EOF; tok = this.lex.nextToken())
            {
                //Depending on the token type invoke the corresponding method
                //in the reader
                switch (tok.type)
                {
                    case TOKEN_TYPE.GROUP_START:
                        this.reader.StartRtfGroup();
                        break;
                    case TOKEN_TYPE.GROUP_END:
                        this.reader.EndRtfGroup();
                        break;
                    case TOKEN_TYPE.KEYWORD:
                        this.reader.RtfKeyword(tok.key, tok.hasParam, tok.param);
                        break;
                    case TOKEN_TYPE.CONTROL:
                        this.reader.RtfControl(tok.key, tok.hasParam, tok.param);
                        break;
                    case TOKEN_TYPE.TEXT:
                        this.reader.RtfText(tok.key);
                        break;
                    // An unknown token type does not stop parsing. The result becomes -1, and
                    // later tokens are still delivered and EndRtfDocument is still called.
                    default:
                        ret = -1;
                        break;
                }
            }

            //Call the "end document" method of the SAR object
            this.reader.EndRtfDocument();

            // Returns 0 if every token was recognised, otherwise -1.
            return ret;
        }
    }

    public class RtfNodeCollection : System.Collections.CollectionBase
    {
        public int Add(RtfTreeNode node)
        {
            List.Add(node);
            // Returns the index of the new node, which is Count - 1 right after the add.
            return (List.Count - 1);
        }

        public RtfTreeNode this[int index]
        {
            get { return (RtfTreeNode)List[index]; }
            // The setter goes through List, so the CollectionBase hooks run. The index must
            // already exist, so the setter never appends.
            set { List[index] = value; }
        }
    }

}
