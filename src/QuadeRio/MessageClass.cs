using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace QuadeRio
{
	/// <summary>
	/// Reads an mbox file: each message starts at a line beginning "From ".
	/// </summary>
	public class MessageClass
	{
		private List<List<string>> lstMessages = new List<List<string>>();
		// Latin-1 maps every byte to one char and back, so 8-bit message text passes unchanged.
		private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
		private static readonly Regex rxEscapedFrom = new Regex("^>+From");
		
		public int GetMessageCountFromTreePath(string strTreePath)
		{
			lstMessages.Clear();
			foreach (string strLine in File.ReadLines(strTreePath, Latin1)) {
				if (strLine.StartsWith("From "))
					lstMessages.Add(new List<string>());
				else if (lstMessages.Count > 0)
					lstMessages[lstMessages.Count - 1].Add(rxEscapedFrom.IsMatch(strLine) ? strLine.Substring(1) : strLine);
			}
			return lstMessages.Count;
		}
		
		public void SetMessageStreamtoFileName(int iIndex, string strFileName)
		{
			File.WriteAllText(strFileName, string.Join("\r\n", lstMessages[iIndex]) + "\r\n", Latin1);
		}
	}
}
