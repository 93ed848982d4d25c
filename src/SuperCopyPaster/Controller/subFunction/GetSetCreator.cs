using System;
using System.Text;
using System.Collections;

namespace SuperCopyPaster.Controller.subFunction
{
    /// <summary>
    /// 属性生成器: turns field declarations into get/set properties.
    /// </summary>
    class GetSetCreator : BasicFunction
    {
        static GetSetCreator instance;
        public static GetSetCreator Instance
        {
            get
            {
                if (instance == null)
                    instance = new GetSetCreator();
                return instance;
            }
        }

        /// <summary>
        /// On each line the last word is the field name and the word before it the type; lines
        /// that give no field are skipped, and null comes back when none does.
        /// </summary>
        public String getResult(String input)
        {
            if (input == null || input == "")
                return null;

            StringBuilder outSb = new StringBuilder();
            ArrayList lines = new ArrayList();
            BreakAllByEnter(input, lines);
            foreach (String str in lines)
            {
                ArrayList words = new ArrayList();
                BreakLineByBlank(str, words);
                if (words.Count < 2)
                    continue;
                String name = getValidSheerString(words[words.Count - 1].ToString());
                if (name == null)
                    continue;

                outSb.Append("public " + words[words.Count - 2] + " " + getCapitalHeader(name) + "\r\n");
                outSb.Append("{\r\n");
                outSb.Append("get { return " + name + "; }\r\n");
                outSb.Append("set { " + name + " = value; }\r\n");
                outSb.Append("}\r\n");
            }

            if (outSb.Length == 0)
                return null;
            return outSb.ToString();
        }
    }
}
