/*
 * Runs an external program with no window and collects its standard output as a list of lines. The
 * Python methods quote their arguments, start python.exe from the package's Python310 folder
 * through getProcessResult, and return either the first line or all lines joined. getCmdResult
 * runs a command line through cmd.exe /c. QuoteArgument escapes each argument so the Windows
 * command-line parser gives it to the program as a single argument.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Classes
{
    public class PythonHelper
    {
        /// <summary>
        /// python.exe所在的路径
        /// </summary>
        private static string python_exe_path
        {
            get
            {
                // Resolved against ConfigPath.CurrentPackageDirPath each time it is read.
                return Path.Combine(ConfigPath.CurrentPackageDirPath, "Python310/python.exe");
            }
        }
        /// <summary>
        /// 从python插件文件中获取输出值
        /// </summary>
        /// <param name="pythonPluginFilePath"></param>
        /// <param name="strings"></param>
        /// <returns></returns>
        public static string getCmdResultFromPython(string pythonPluginFilePath, params string[] strings)
        {
            string arguments = QuoteArgument(pythonPluginFilePath);
            // A null params array passes only the script path. Each extra string becomes its own
            // quoted argument.
            if (strings != null)
            {
                for (int i = 0; i < strings.Length; i++)
                {
                    arguments += " " + QuoteArgument(strings[i]);
                }
            }
            List<string> list = getProcessResult(python_exe_path, arguments);
            // Returns only the first output line, or null when the script prints nothing.
            return list.Count > 0 ? list[0] : null;
        }
        /// <summary>
        /// 从python插件文件中获取输出值
        /// </summary>
        /// <param name="pythonPluginFilePath"></param>
        /// <param name="strings"></param>
        /// <returns></returns>
        public static string getCmdResultFromPython(string pythonPluginFilePath, string[][] strings)
        {
            // The nested arrays are sent as one quoted argument. Example: {{"1","2"},{"3"}}
            // becomes "[[1,2],[3]]". Elements are joined as they are, without quoting.
            string arguments = QuoteArgument(pythonPluginFilePath) + " ";
            List<string> param = new List<string>();
            for (int i = 0; i < strings.Length; i++)
            {
                param.Add("[" + string.Join(",", strings[i]) + "]");
            }
            arguments += QuoteArgument($"[{string.Join(",", param)}]");
            List<string> list = getProcessResult(python_exe_path, arguments);
            // All output lines are joined with CRLF. No output gives an empty string.
            return string.Join("\r\n", list);
        }
        
        /// <summary>
        /// 获取cmd字符串中的cmd返回值
        /// </summary>
        /// <param name="cmdStr"></param>
        /// <returns></returns>
        public static List<string> getCmdResult(string cmdStr)
        {
            //“/C”cmd命令执行完关闭控制台窗口，“/K”cmd命令执行完保留控制台窗口
            return getProcessResult("cmd.exe", "/c " + cmdStr);
        }

        /// <summary>
        /// 启动程序并获取其标准输出
        /// </summary>
        private static List<string> getProcessResult(string fileName, string arguments)
        {
            List<string> lstrContent = new List<string>();

            Process p = new Process();
            p.StartInfo.FileName = fileName;

            p.StartInfo.CreateNoWindow = true;//隐藏窗口
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;//接受来自调用程序的输入信息
            p.StartInfo.RedirectStandardOutput = true;//由调用程序获取输出信息
            // stderr is redirected and drained in the background; its content is discarded.
            p.StartInfo.RedirectStandardError = true;//重定向标准错误输出
            p.StartInfo.Arguments = arguments;
            p.Start();//启动程序
            // Reading stderr asynchronously keeps the child from stalling on a full error pipe
            // while stdout is read synchronously below.
            p.BeginErrorReadLine();
                      //获取流
            StreamReader reader = p.StandardOutput;
            string line = "";
            // The loop blocks until the child closes its stdout, so the call lasts as long as the
            // program keeps that stream open.
            while (!reader.EndOfStream)
            {
                line = reader.ReadLine();
                lstrContent.Add(line);

            }

            return lstrContent;
        }

        /// <summary>
        /// 将参数加上引号，使其作为单个命令行参数传递
        /// </summary>
        private static string QuoteArgument(string argument)
        {
            // A null or empty argument becomes an empty string, so it adds nothing to the command
            // line instead of passing "".
            if (string.IsNullOrEmpty(argument))
                return string.Empty;

            StringBuilder builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in argument)
            {
                // Backslashes are counted and held back until the next character decides how many
                // to write.
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                {
                    // Before a quote, the held backslashes are doubled and one more is added so
                    // the quote stays literal. Example: x\" becomes x\\\".
                    builder.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    // Backslashes not followed by a quote are written unchanged, so C:\dir stays
                    // C:\dir.
                    builder.Append('\\', backslashes);
                }
                builder.Append(ch);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so they do not escape the closing quote. Example:
            // C:\dir\ becomes "C:\dir\\".
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }
    }
}
