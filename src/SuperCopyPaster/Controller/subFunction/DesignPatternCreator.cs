/*
 * Turns the first word of the first line of its input into C# text for a lazily created singleton
 * property of a class with that name. getResult splits and checks the input using helpers
 * inherited from BasicFunction. It returns null as soon as any step fails. Otherwise
 * getSingletonString builds the code text.
 */
using System;
using System.Text;

namespace SuperCopyPaster.Controller.subFunction {
	class DesignPatternCreator:BasicFunction {

		private static DesignPatternCreator instance = null;
		public static DesignPatternCreator Instance {
			get {
				if ( instance == null )
					instance = new DesignPatternCreator();

				return instance;
			}
		}

		/// <summary>
		/// 把给定的字符串转换成单例模式的代码
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public string getResult(string input) {
			if ( input == null || input == "" )
				return null;


			System.Collections.ArrayList arrayOfInput = new System.Collections.ArrayList();
			this.BreakAllByEnter(input, arrayOfInput);

			if ( arrayOfInput.Count < 1 )
				return null;

			// Each path through this body returns, so only the first line is ever examined and any
			// later lines are ignored.
			foreach ( String oneLine in arrayOfInput) {
				//遍历一行里面的每一个词
				System.Collections.ArrayList al = new System.Collections.ArrayList();
				this.BreakLineByBlank( oneLine, al );
						

				//如果此行无数据
				if ( al.Count < 1 )
					return null;

				//判断是否是正确的名称集合
				String ClassName = getValidSheerString( al[0].ToString() );
				//if no success
				if ( ClassName == null )
					return null;

				return getSingletonString( ClassName );
			}
			return null;
		}



		private string getSingletonString(String ClassName) {
			StringBuilder result = new StringBuilder();

			// With ClassName "Foo" this emits nine unindented lines, from "private static Foo
			// instance;" to a closing brace, each ending in CRLF.
			result.Append("private static "+ClassName+" instance;\r\n");
			result.Append("public static "+ClassName+" Instance\r\n");
			result.Append("{\r\n");
			result.Append("get {\r\n");
			result.Append("if (instance==null)\r\n");
			result.Append("instance=new "+ClassName+"();\r\n");
			result.Append("return instance;\r\n");
			result.Append("}\r\n");
			result.Append("}\r\n");

			return result.ToString();
		}
	}
}
