/*
 * Lazily created singleton with two settings: SleepTime, which MainView multiplies by 100 for the
 * milliseconds it waits after copying, and ShortCutLength, the count at which MainView calls the
 * shortcut bar full.
 */
namespace SuperCopyPaster.Models
{
    /// <summary>
    /// Settings kept in config.xml; the defaults are the values ValidateConfig resets to.
    /// </summary>
    public class ConfigModel
    {
        static ConfigModel instance = null;
        public static ConfigModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new ConfigModel();
                return instance;
            }
        }

        private int sleepTime = 5;
        private int shortCutLength = 5;

        public int SleepTime
        {
            get { return sleepTime; }
            set { sleepTime = value; }
        }
        public int ShortCutLength
        {
            get { return shortCutLength; }
            set { shortCutLength = value; }
        }
    }
}
