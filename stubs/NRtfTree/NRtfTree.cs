// Stand-in for the NRtfTree library (Net.Sgoliver.NRtfTree, not on NuGet): the RTF lexer
// pieces RtfReader calls (TOKEN_TYPE, RtfLex.nextToken, SARParser, RtfTreeNode).
using System;
using System.IO;
using System.Text;

namespace Net.Sgoliver.NRtfTree
{
	/// <summary>Token types of an RTF document.</summary>
	public enum TOKEN_TYPE
	{
		/// <summary>
		/// RtfTreeNode below has no members here, while NRtfTree's node carries its key, parameter
		/// and child nodes.
		/// </summary>
		NONE, KEYWORD, CONTROL, TEXT, EOF, GROUP_START, GROUP_END
	}

	/// <summary>Node of an RTF document tree.</summary>
	public class RtfTreeNode
	{
	}

	/// <summary>Receiver of the tokens RtfReader reads (Simple API for RTF).</summary>
	public abstract class SARParser
	{
		public abstract void StartRtfDocument();
		public abstract void EndRtfDocument();
		public abstract void StartRtfGroup();
		public abstract void EndRtfGroup();
		public abstract void RtfKeyword(string key, bool hasParam, int param);
		public abstract void RtfControl(string key, bool hasParam, int param);
		public abstract void RtfText(string text);
	}

	/// <summary>Lexical analyser of RTF text: groups, keywords (\word[-]n), control symbols (\x, \'hh) and text.</summary>
	public class RtfLex
	{
		private TextReader rtf;

		public RtfLex(TextReader rtfReader)
		{
			rtf = rtfReader;
		}

		public RtfToken nextToken()
		{
			RtfToken token = new RtfToken();
			int c = rtf.Read();
			while (c == '\r' || c == '\n' || c == '\t' || c == '\0')
				c = rtf.Read();

			if (c == -1)
				token.type = TOKEN_TYPE.EOF;
			else if (c == '{')
				token.type = TOKEN_TYPE.GROUP_START;
			else if (c == '}')
				token.type = TOKEN_TYPE.GROUP_END;
			else if (c == '\\')
				parseKeyword(token);
			else
			{
				token.type = TOKEN_TYPE.TEXT;
				parseText(c, token);
			}
			return token;
		}

		private void parseKeyword(RtfToken token)
		{
			int c = rtf.Read();
			if (!char.IsLetter((char)c))
			{
				// control symbol: \\ \{ \} \~ ... and \'hh (character given in hex)
				token.type = TOKEN_TYPE.CONTROL;
				token.key = ((char)c).ToString();
				if (c == '\'')
				{
					token.hasParam = true;
					token.param = Convert.ToInt32("" + (char)rtf.Read() + (char)rtf.Read(), 16);
				}
				return;
			}

			token.type = TOKEN_TYPE.KEYWORD;
			StringBuilder key = new StringBuilder();
			key.Append((char)c);
			while (char.IsLetter((char)rtf.Peek()))
				key.Append((char)rtf.Read());
			token.key = key.ToString();

			StringBuilder param = new StringBuilder();
			if (rtf.Peek() == '-')
				param.Append((char)rtf.Read());
			while (char.IsDigit((char)rtf.Peek()))
				param.Append((char)rtf.Read());
			if (param.Length > 0 && param.ToString() != "-")
			{
				token.hasParam = true;
				token.param = Convert.ToInt32(param.ToString());
			}

			// a space ends the keyword and is not part of the text
			if (rtf.Peek() == ' ')
				rtf.Read();
		}

		private void parseText(int c, RtfToken token)
		{
			StringBuilder text = new StringBuilder();
			text.Append((char)c);
			c = rtf.Peek();
			while (c != '\\' && c != '{' && c != '}' && c != -1)
			{
				rtf.Read();
				if (c != '\r' && c != '\n' && c != '\t' && c != '\0')
					text.Append((char)c);
				c = rtf.Peek();
			}
			token.key = text.ToString();
		}
	}
}
