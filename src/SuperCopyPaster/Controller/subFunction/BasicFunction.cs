/*
 * Splits text into non-empty tokens, first by line and then by runs of spaces or tabs, adding them
 * in input order to a caller-supplied ArrayList or Queue; it also cleans names by stripping braces
 * and non-word characters or by changing case, and getValidSheerString chains the two stripping
 * steps.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SuperCopyPaster.Controller.subFunction
{
	class BasicFunction
	{
		public BasicFunction()
		{
		}

		protected void BreakAllByEnter(string input, System.Collections.ArrayList myList)
		{
			// Runs of CR/LF count as one break, so "a\r\n\r\nb\n" splits into "a", "b" and a
			// trailing "", and the check below drops the empty piece.
			string[] strs = Regex.Split(input,"[\r\n]+");//去换行符
			foreach(string newStr in strs)
			{
				if(newStr!="")
				myList.Add(newStr);
			}
		}

		protected void BreakLineByBlank(string input, System.Collections.ArrayList myList)
		{
			string[] strs = Regex.Split(input,"[\t ]+");//去空格符
			foreach(string newStr in strs)
			{
				if(newStr!="")
				myList.Add(newStr);
			}
		}
		protected void BreakLineByBlank(string input, System.Collections.Queue myQueue)
		{
			string[] strs = Regex.Split(input,"[\t ]+");//去空格符
			foreach(string newStr in strs)
			{
				if(newStr!="")
				myQueue.Enqueue(newStr);
			}
		}

		protected void BreakAllByBlank(string input, System.Collections.ArrayList myList)
		{
			ArrayList readyInsert = new ArrayList();
			// Lines first, then words, so tokens from every line land in one collection in reading
			// order.
			BreakAllByEnter(input,readyInsert);
			foreach(string newStr2 in readyInsert)
			{
				BreakLineByBlank(newStr2,myList);
			}
		}

		protected void BreakAllByBlank(string input, System.Collections.Queue myQueue)
		{
			ArrayList readyInsert = new ArrayList();
			BreakAllByEnter(input,readyInsert);
			foreach(string newStr2 in readyInsert)
			{
				BreakLineByBlank(newStr2,myQueue);
			}
		}

		//去掉所有的非字母数字
		protected string getSheerString(string input)
		{
			// \W is anything but letters, digits and underscore, so "a-b c_1" becomes "abc_1".
			return Regex.Replace(input,@"[\W]+","");//去非单词字符
		}

		protected string removeSystemString(string input)
		{
			return Regex.Replace(input,@"[{}]+","");
		}

		protected string getCapitalHeader(string Name)
		{
			StringBuilder sb = new StringBuilder();
			if(Name.Length <1)
				return null;

			sb.Append(Name[0].ToString().ToUpper());
			// "name" becomes "N" + "ame" = "Name".
			sb.Append(Name.Substring(1,Name.Length-1));
			return sb.ToString();

		}

		protected string getCapitalAll(string Name)
		{
			return Name.ToUpper();	
		}

		protected string getValidSheerString(string input)
		{
			input = removeSystemString(input);
			// Checked after each step: "{}" empties at brace removal, "{-}" only after the second
			// step; both yield null.
			if(input=="") return null;
			input = getSheerString(input);
			if(input=="") return null;
			return input;
		}
	}
}
