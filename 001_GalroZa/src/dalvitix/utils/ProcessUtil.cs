/*
 * Wraps System.Diagnostics.Process to list processes by exact name or name prefix, kill them by
 * name, by pid or when unresponsive, and open URLs, files and folders through the shell or
 * explorer.exe. Each method stands alone with no shared state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace dalvitix.utils
{
    public class ProcessUtil
    {

        /// <summary>
        /// 取进程
        /// </summary>
        /// <param name="processName">不带扩展名的进程名称</param>
        /// <returns>进程列表</returns>
        public static List<Process> getAllProcessByName(string processName)
        {
            // An empty result is returned as an empty list, not null.
            Process[] processes = Process.GetProcessesByName(processName);
            List<Process> lstProcesses = new List<Process>();
            foreach (Process pcs in processes)
            {
                lstProcesses.Add(pcs);
            }
            return lstProcesses;
        }
        /// <summary>
        /// 取名称前几个字符相同的进程的列表
        /// </summary>
        /// <param name="processName">不带扩展名的进程名称</param>
        /// <returns></returns>
        public static List<Process> getAllProcessByStartWithName(string processName)
        {
            Process[] processes = Process.GetProcesses();
            List<Process> lstProcesses = new List<Process>();
            foreach (Process pcs in processes)
            {
                // StartsWith here is case-sensitive and culture-sensitive; the prefix "chrome"
                // matches both "chrome" and "chromedriver".
                if (pcs.ProcessName.StartsWith(processName))
                {
                    lstProcesses.Add(pcs);
                }
            }
            return lstProcesses;
        }
        /// <summary>
        /// 结束所有指定名字的进程
        /// </summary>
        /// <param name="processName">不带扩展名的进程名称</param>
        public static void killAllProcessByName(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            foreach (Process pcs in processes)
            {
                // A process that exits or denies access between listing and Kill is skipped, and
                // the loop goes on with the rest.
                try { pcs.Kill(); } catch (Exception) { }
            }
        }
        /// <summary>
        /// 结束某个进程进程ID
        /// </summary>
        /// <param name="pid">进程ID</param>
        public static void killAllProcessByPid(int pid)
        {
            // Unlike the name-based kills, this throws when no process has this pid or when Kill
            // fails.
            Process pcs = Process.GetProcessById(pid);
            pcs.Kill();
        }
        public static void killAllNoRespondingProcessByName(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            foreach (Process pcs in processes)
            {
                // Errors from reading Responding or from Kill are swallowed per process, so one
                // failure does not stop the loop.
                try
                {
                    if (!pcs.Responding)
                    {
                        pcs.Kill();
                    }
                }
                catch (Exception) { }
            }
        }
        public static void OpenScheme(string url)
        {
            // UseShellExecute lets the shell choose the handler for the URL or scheme; .NET Core
            // defaults it to false, where a URL could not be started this way.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(url) { UseShellExecute = true });
        }

        public static void OpenAndSelFile(string fullfilename)
        {
            // "/select," opens the containing folder with the file highlighted. The quotes keep a
            // path with spaces as one argument.
            System.Diagnostics.Process.Start("explorer.exe", " /select,\"" + fullfilename + "\"");
        }

        public static void OpenDir(string fullDirPath)
        {
            Process.Start("explorer.exe", "\"" + fullDirPath + "\"");
        }
    }
}
