/*
 * Turns input text into one output line per word. It splits the text into lines with
 * BreakAllByEnter, splits each line into words with BreakLineByBlank, and appends
 * getCapitalHeader's result for each word.
 */
using System;
using System.Text;
using System.Collections;

namespace SuperCopyPaster.Controller.subFunction
{
    /// <summary>
    /// 首字母大写处理器
    /// </summary>
    class CapitalHeaderCreator : BasicFunction
    {
        static CapitalHeaderCreator instance;
        public static CapitalHeaderCreator Instance
        {
            get 
            {
                if (instance == null)
                    instance = new CapitalHeaderCreator();
                return instance; 
            }
        }

        /// <summary>
        /// 返回格式化后的结果
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public String getResult(String input)
        {
            // Null or empty input yields null rather than an empty string.
            if (input == null || input == "")
                return null;

            StringBuilder outSb = new StringBuilder();
            ArrayList lines = new ArrayList();
            BreakAllByEnter(input, lines);
            if (lines.Count < 1)
                return null;

            foreach (String str in lines)
            {
                ArrayList words = new ArrayList();
                BreakLineByBlank(str, words);
                foreach (String word in words)
                {
                    // A null word discards everything built so far, and the whole call returns
                    // null.
                    if (word == null)
                        return null;

                    outSb.Append(getCapitalHeader(word));
                    // Every word, the last one included, gets its own CRLF, so two words give two
                    // lines.
                    outSb.Append("\r\n");
                }
            }

            return outSb.ToString();
        }
    }
}
