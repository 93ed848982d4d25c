/*
 * Holds two shared regular expressions used to strip text read from XML and text boxes: one
 * matches runs of carriage returns and line feeds, the other matches runs of those plus spaces.
 * Tabs match neither.
 */
using System.Text.RegularExpressions;

namespace SuperCopyPaster.Controller
{
    /// <summary>
    ///  正则表达式静态库
    /// </summary>
    class RegexCenter
    {
        /// <summary>
        /// 正则“\n|\r”
        /// </summary>
        public static Regex EnterRegex
        {
            get
            {
                return enterRegex;
            }
        }

        /// <summary>
        /// 正则“\n|\r和空格”
        /// </summary>
        public static Regex EnterBlankRegex
        {
            get
            {
                return enterBlankRegex;
            }
        }
        static Regex enterRegex = new Regex(@"[\r\n]+");
        static Regex enterBlankRegex = new Regex(@"[\r\n ]+");
    }
}
