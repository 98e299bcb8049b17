// Example host: does the part of the test-manager host program that loads the kernel, and no more.
// Usage: ExampleHost.exe <test assembly> [--exclusive] [--options] [<Namespace.Class.Method> [name=value ...]]
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using RALNOZA.QTMDotNetKernel;

namespace ExampleHost
{
    class Program
    {
        static int Main(string[] args)
        {
            // With no arguments, only the usage line is printed and the process exits with 1
            // before any kernel is created.
            if (args.Length == 0)
            {
                Console.WriteLine("usage: ExampleHost.exe <test assembly> [--exclusive] [--options] [<Namespace.Class.Method> [name=value ...]]");
                return 1;
            }
            string path = Path.GetFullPath(args[0]);
            // Everything after the assembly path, e.g. "t.dll --options Ns.C.M x=1" gives
            // ["--options", "Ns.C.M", "x=1"]; with only a path the range is empty.
            List<string> rest = new List<string>(args).GetRange(1, args.Length - 1);
            // Remove drops the first match and reports whether it found one, so each flag may sit
            // anywhere after the path; for the example above, rest becomes ["Ns.C.M", "x=1"].
            bool exclusive = rest.Remove("--exclusive");
            bool options = rest.Remove("--options");

            // Every handler is attached before LoadTestDLL, so any message raised while loading is
            // printed too.
            DotNetKernel kernel = new DotNetKernel();
            kernel.OnTextOut += (w, t, l) => Console.WriteLine("[TextOut] " + w + ": " + t + " (" + l + ")");
            kernel.OnPrintDebug += (w, h, v) => Console.WriteLine("[PrintDebug] " + w + ": " + h + " " + string.Join(", ", v));
            kernel.OnClearDebugMsg += w => Console.WriteLine("[ClearDebugMsg] " + w);
            kernel.OnSaveDebugMsg += (w, a) => Console.WriteLine("[SaveDebugMsg] " + w + " append=" + a);
            kernel.OnClearAllDebugMsg += () => Console.WriteLine("[ClearAllDebugMsg]");
            kernel.OnSaveAllDebugMsg += a => Console.WriteLine("[SaveAllDebugMsg] append=" + a);
            kernel.OnTPL2WindowMsg += (w, c, i) => Console.WriteLine("[TPL2WindowMsg] " + w + ": " + c);
            kernel.OnHTMLWindowMsg += (w, c, t) => Console.WriteLine("[HTMLWindowMsg] " + w + ": " + c + " " + t);
            kernel.OnGenericMsg += (m, d, pt, pn) => Console.WriteLine("[GenericMsg] " + m + " data=" + d);
            kernel.OnGenericParamMsg += (m, id, n, v, u, lo, up, pt, pn) =>
                Console.WriteLine("[GenericParamMsg] " + m + " " + id + " " + n + "=" + v + " " + u + " [" + lo + ", " + up + "]");
            kernel.OnCustomMsg += (d, pt, pn) => Console.WriteLine("[CustomMsg] " + d);

            string list = "";
            bool hide = false;
            // A false return is only reported; listing, options and unloading still run.
            if (!kernel.LoadTestDLL(path, ref list, exclusive, ref hide))
                Console.WriteLine("LoadTestDLL returned false");
            // The list holds the tests, then the helpers after TEST_SEP; an empty list splits into
            // one empty part, so Helpers prints nothing.
            string[] parts = list.Split(DotNetKernel.TEST_SEP);
            Console.WriteLine("Tests: " + parts[0]);
            Console.WriteLine("Helpers: " + (parts.Length > 1 ? parts[1] : ""));
            Console.WriteLine("HideTests: " + hide);

            if (options)
            {
                Hashtable table = new Hashtable();
                Console.WriteLine("Options returned " + kernel.Options(path, ref table, exclusive));
                foreach (DictionaryEntry test in table)
                {
                    Console.WriteLine(test.Key);
                    // Each value is indexed [field, entry]: the second dimension counts entries,
                    // field 0 is the name, 3 the value and 12 the checked flag, which selects what
                    // is printed.
                    object[,] p = (object[,])test.Value;
                    for (int i = 0; i < p.GetLength(1); i++)
                        if ((bool)p[12, i]) Console.WriteLine("  " + p[0, i] + " = " + p[3, i]);
                }
            }

            // The first remaining argument names the test; the rest are name=value settings.
            if (rest.Count > 0)
                RunTest(kernel, path, rest[0], rest.GetRange(1, rest.Count - 1));

            // Unloading runs last, after RunTest has waited for the test to finish.
            Console.WriteLine("UnLoadTestDLL returned " + kernel.UnLoadTestDLL(path, exclusive));
            return 0;
        }

        static void RunTest(DotNetKernel kernel, string path, string test, List<string> settings)
        {
            Console.WriteLine("Description: " + kernel.GetTestDescription(path, test));
            Console.WriteLine("ErrorCode: " + kernel.GetTestErrorCode(path, test));
            DotNetKernel.TestCaseProperties props = kernel.GetTestCaseProperties(path, test);
            Console.WriteLine("CanAddToTestPlan: " + props.canAddToTestPlan + ", IsSetupTest: " + props.isSetupTest +
                              ", IsTearDownTest: " + props.isTearDownTest);

            // One row per argument and property: name, value, lower, upper, elements, IO type, unit,
            // description, data type, checked.
            object info = new object[0];
            // The kernel replaces info with an array of [field, entry] tables, which the loop
            // casts and reads column by column.
            kernel.GetAllParamInfo(path, test, ref info);
            List<object[]> rows = new List<object[]>();
            foreach (object[,] t in (object[])info)
            {
                for (int i = 0; i < t.GetLength(1); i++)
                {
                    // The kernel's field order is rearranged into the row layout above, e.g. the
                    // upper bound comes from field 5 and the data type from field 1.
                    object[] row = { t[0, i], t[3, i], t[6, i], t[5, i], t[2, i], t[4, i], t[7, i], t[8, i], t[1, i], t[12, i] };
                    foreach (string s in settings)
                    {
                        // Splitting at the first '=' only keeps any later '=' in the value
                        // ("x=a=b" sets x to "a=b"); a setting without '=' matches nothing, and
                        // when a name repeats, the last setting wins.
                        string[] nv = s.Split(new[] { '=' }, 2);
                        if (nv.Length == 2 && nv[0] == (string)row[0])
                        {
                            row[1] = nv[1];
                            // A value given on the command line also marks that parameter as
                            // checked.
                            row[9] = true;
                        }
                    }
                    rows.Add(row);
                }
            }
            // The rows become an [entry, field] array of width 10; with no parameters it is 0 by
            // 10.
            object[,] parameters = new object[rows.Count, 10];
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < 10; c++) parameters[r, c] = rows[r][c];

            // The handler is attached before RunTest starts, so a completion raised at any point
            // sets the event and WaitOne returns.
            ManualResetEvent done = new ManualResetEvent(false);
            kernel.OnTestDone += (name, result, table) =>
            {
                Console.WriteLine("TestDone: " + name + " result=" + result);
                object[,] p = table as object[,];
                // A result table that is not an object[,] is printed as it is.
                if (p == null) Console.WriteLine("  " + table);
                else for (int i = 0; i < p.GetLength(1); i++) Console.WriteLine("  " + p[0, i] + " = " + p[3, i]);
                done.Set();
            };
            Console.CancelKeyPress += (s, e) =>
            {
                // Cancelling keeps Ctrl+C from ending the process; the kernel is asked to stop,
                // and the wait goes on.
                e.Cancel = true;
                Console.WriteLine("StopTest");
                kernel.StopTest();
            };
            object objParameters = parameters;
            object objProperties = new object[] { test, "", "False", false };
            kernel.RunTest(path, test, ref objParameters, ref objProperties);
            done.WaitOne();
        }
    }
}
