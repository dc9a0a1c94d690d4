/*
 * Holds a process's id, name, main module name and main module file name.
 */
namespace GalroZa.config
{
    public class CurRunningProcessInfo
    {
        public int Pid;
        public string ProcessName;
        public string MainModuleName;
        public string MainModuleFileName;
    }
}
