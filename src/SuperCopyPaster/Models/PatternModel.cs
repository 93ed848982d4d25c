/*
 * Plain data with no checks of its own. MainView reads PatternName and IsShortCut, clearing
 * IsShortCut when the shortcut bar is full; PatternTests reads back Pattern text holding @VAR, the
 * PatternType, and IsSystemFunction, true for DemoTable and false for imported patterns.
 */
namespace SuperCopyPaster.Models
{
    /// <summary>
    /// One function the user can pick: a system function (name only) or a user pattern.
    /// </summary>
    public class PatternModel
    {
        private string patternName;
        private string pattern;
        private PatternType patternType;
        private bool isShortCut;
        private bool isSystemFunction;

        public string PatternName
        {
            get { return patternName; }
            set { patternName = value; }
        }
        public string Pattern
        {
            get { return pattern; }
            set { pattern = value; }
        }
        public PatternType PatternType
        {
            get { return patternType; }
            set { patternType = value; }
        }
        public bool IsShortCut
        {
            get { return isShortCut; }
            set { isShortCut = value; }
        }
        public bool IsSystemFunction
        {
            get { return isSystemFunction; }
            set { isSystemFunction = value; }
        }
    }
}
