using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

namespace SuperCopyPaster.Controller.subFunction
{
    /// <summary>
    /// 用户模板生成中心
    /// </summary>
    class UserPatternCreator : BasicFunction
    {
        const String VARIABLE = "@VAR";
        static UserPatternCreator instance;
        public static UserPatternCreator Instance
        {
            get 
            {
                if (instance == null)
                    instance = new UserPatternCreator();
                return instance; 
            }
        }

        /// <summary>
        /// pattern为空，或者无interface：多进一出模式
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public String AllToOneResult(String input, String pattern)
        {
            // Every placeholder receives the whole input. For example, "[@VAR]" with input "a b"
            // gives "[a b]". "$" is doubled so the input is kept verbatim.
            return Regex.Replace(pattern, VARIABLE, input.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// pattern只有一个interface：接收一列，打印多个。
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public String OneToAllResult(String input, String pattern)
        {
            Queue inputQueue = new Queue();

            BreakAllByBlank(input, inputQueue);

            // Only the first item is used, and it fills every placeholder. With no items, such as
            // input of tabs only, each placeholder becomes a single space, as in OneToOneResult.
            String item = inputQueue.Count == 0 ? " " : inputQueue.Dequeue().ToString();
            return Regex.Replace(pattern, VARIABLE, item.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// pattern有多个interface：接收一列，打印多列。
        /// </summary>
        /// <param name="input"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public String OneToOneResult(String input, String pattern)
        {
            // Placeholder tokens take items in order. Tokens are rejoined with one space, and
            // lines with \r\n and no trailing break. Items left over are dropped.
            Queue inputQueue = new Queue();

            BreakAllByBlank( input, inputQueue);

            ArrayList patternArrayList = new ArrayList();
            BreakAllByEnter( pattern, patternArrayList);

            StringBuilder outputStringBuilder = new StringBuilder();

            for (int i = 0; i < patternArrayList.Count; i++)
            {
                String pt = patternArrayList[i].ToString();
                ArrayList patternTypeArrayList = new ArrayList();

                //获取pattern中的一个行:特征值Enter
                BreakLineByBlank(pt, patternTypeArrayList);

                for (int j = 0; j < patternTypeArrayList.Count; j++)
                {
                    String cur = patternTypeArrayList[j].ToString();
                    // This is checked first, so once the items run out, every remaining
                    // placeholder becomes a single space.
                    if (inputQueue.Count ==0)//当剪贴板里内容已经用完了的时候
                    {
                        outputStringBuilder.Append(Regex.Replace(cur, VARIABLE, " ",RegexOptions.IgnoreCase));
                        if (j < patternTypeArrayList.Count - 1)
                            outputStringBuilder.Append(" ");
                    }
                    else if (cur.ToUpper().Contains(VARIABLE.ToUpper()))//如果是VAR的替换为输入内容
                    {
                        // A token holding two placeholders, such as "@VAR-@VAR", uses one item for
                        // both.
                        outputStringBuilder.Append(Regex.Replace(cur, VARIABLE, inputQueue.Dequeue().ToString().Replace("$", "$$"), RegexOptions.IgnoreCase));
                        
                        //但如果不是最后一组的化，要添加空格
                        if (j < patternTypeArrayList.Count - 1)
                            outputStringBuilder.Append(" ");
                    }
                    else//如果不是，就变回原来的样子
                    {
                        outputStringBuilder.Append(cur);
                        if (j < patternTypeArrayList.Count - 1)
                            outputStringBuilder.Append(" ");
                    }
                }

                if (i < patternArrayList.Count - 1)
                    outputStringBuilder.Append("\r\n");
            }
            return outputStringBuilder.ToString();
        }

        /// <summary>
        /// 直接返回pattern，没有任何运行。
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public String NoneResult(String pattern)
        {
            return pattern;
        }

    }
}
