using System.IO;

namespace sw_fa_prod_selector_online.Common.Extend
{
    public class ProgramPathHelper
    {
        /// <summary>
        /// The plug-in's own folder: the settings file, the log and the model folders lie under it.
        /// </summary>
        public string GetProgramPath()
        {
            return Path.GetDirectoryName(typeof(ProgramPathHelper).Assembly.Location);
        }
    }
}
