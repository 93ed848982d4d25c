/*
 * Lazily created singleton for the hotkey; MainView turns the three flags into RegisterHotKey
 * modifier bits and passes HotChar as the key code.
 */
namespace SuperCopyPaster.Models
{
    /// <summary>
    /// The global hotkey kept in config.xml: modifiers and the virtual-key code of '0'-'9' or
    /// 'A'-'Z'. The default is Ctrl+Q.
    /// </summary>
    public class HotKeyModel
    {
        static HotKeyModel instance = null;
        public static HotKeyModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new HotKeyModel();
                return instance;
            }
        }

        private bool isControl = true;
        private bool isShift = false;
        private bool isAlt = false;
        /// <summary>
        /// 81 is the virtual-key code of Q, since letter keys share the codes of uppercase ASCII;
        /// PatternTests shows a code such as 20 being reset to it.
        /// </summary>
        private byte hotChar = 81;

        public bool IsControl
        {
            get { return isControl; }
            set { isControl = value; }
        }
        public bool IsShift
        {
            get { return isShift; }
            set { isShift = value; }
        }
        public bool IsAlt
        {
            get { return isAlt; }
            set { isAlt = value; }
        }
        public byte HotChar
        {
            get { return hotChar; }
            set { hotChar = value; }
        }
    }
}
