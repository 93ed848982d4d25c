/*
 * Checks how SuperPasteController.ProcessHotKey rewrites pasted text according to the controller's
 * State string. Each test gets a fresh controller from TestFiles.NewController, which writes
 * data.xml and config.xml first. The test then sets State, and for user patterns calls AddPattern,
 * before ProcessHotKey. The cases cover no state, the named system functions, the demo functions
 * that ignore their input, and user pattern types. GetSetCreator is also called directly.
 */
using Xunit;
using SuperCopyPaster.Controller;
using SuperCopyPaster.Controller.subFunction;
using SuperCopyPaster.Models;

namespace SuperCopyPaster.Tests
{
    public class ProcessHotKeyTests
    {
        [Fact]
        public void WithNoStateTheTextPassesUnchanged()
        {
            // With State never set, ProcessHotKey hands the input back untouched.
            Assert.Equal("some text", TestFiles.NewController().ProcessHotKey("some text"));
        }

        /// <summary>
        /// Traced: HeaderUppercase turns "user name\r\nage" into one capitalised word per line,
        /// each ending in \r\n. A whitespace-only input comes back as it was. GetSetPattern drops
        /// the "private" modifier and builds one property per declaration line.
        /// </summary>
        [Theory]
        [InlineData("HeaderUppercase", "user name\r\nage", "User\r\nName\r\nAge\r\n")]
        [InlineData("SingletonPattern", "Foo bar", "private static Foo instance;\r\npublic static Foo Instance\r\n{\r\nget {\r\nif (instance==null)\r\ninstance=new Foo();\r\nreturn instance;\r\n}\r\n}\r\n")]
        [InlineData("GetSetPattern", "private string userName;\r\nint age",
            "public string UserName\r\n{\r\nget { return userName; }\r\nset { userName = value; }\r\n}\r\n" +
            "public int Age\r\n{\r\nget { return age; }\r\nset { age = value; }\r\n}\r\n")]
        [InlineData("HeaderUppercase", " \r\n", " \r\n")]
        public void SystemFunctionsTransformTheText(string state, string input, string expected)
        {
            SuperPasteController controller = TestFiles.NewController();
            controller.State = state;
            Assert.Equal(expected, controller.ProcessHotKey(input));
        }

        [Fact]
        public void DemoFunctionsIgnoreTheText()
        {
            SuperPasteController controller = TestFiles.NewController();
            controller.State = "DemoTreeView";
            // Null input is accepted, and the demo output does not depend on the text passed.
            Assert.StartsWith("        public TreeNode intiTreeNode()", controller.ProcessHotKey(null));
            controller.State = "DemoTable";
            string table = controller.ProcessHotKey("");
            Assert.StartsWith("DataTable mytable = new DataTable();", table);
            // The tail is compared with Environment.NewLine line endings, while the head is
            // compared literally.
            Assert.EndsWith("mytable.Rows.Add(_row);\r\n            }".Replace("\r\n", System.Environment.NewLine), table);
        }

        [Theory]
        [InlineData(PatternType.None, "fixed text", "ignored", "fixed text")]
        [InlineData(PatternType.OneToOne, "@VAR = @var;\r\nend @VAR", "a\r\nb", "a = b;\r\nend  ")]
        [InlineData(PatternType.OneToAll, "@VAR;@VAR", "x y", "x;x")]
        [InlineData(PatternType.AllToOne, "[@VAR]", "a b", "[a b]")]
        [InlineData(PatternType.AllToOne, "[@VAR]", "$0 a", "[$0 a]")]
        [InlineData(PatternType.OneToOne, "@VAR; @VAR", "$0 $$", "$0; $$")]
        [InlineData(PatternType.OneToAll, "@VAR;@VAR", "\t", " ; ")]
        public void UserPatternsFillTheirPlaceholders(PatternType type, string pattern, string input, string expected)
        {
            SuperPasteController controller = TestFiles.NewController();
            // The pattern must be registered before State can select it.
            controller.AddPattern(TestFiles.UserPattern("Mine", pattern, type));
            controller.State = "mine";
            Assert.Equal(expected, controller.ProcessHotKey(input));
        }

        [Fact]
        public void GetSetCreatorSkipsLinesThatGiveNoField()
        {
            Assert.Null(GetSetCreator.Instance.getResult(null));
            Assert.Null(GetSetCreator.Instance.getResult(""));
            Assert.Null(GetSetCreator.Instance.getResult("alone\r\nint {}"));
            Assert.Equal("public int Count\r\n{\r\nget { return count; }\r\nset { count = value; }\r\n}\r\n",
                GetSetCreator.Instance.getResult("alone\r\nint {}\r\n\tint count;"));
        }
    }
}
