using System;
using System.IO;
using System.Reflection;
using System.Threading;
using RALNOZA.QTMDotNetKernel;

namespace QTMDotNetKernel.Tests
{
    /// <summary>
    /// Does the host program's part: one kernel for the process, as the host has, since only the
    /// first kernel of a domain hears DebugMessage.
    /// </summary>
    static class Host
    {
        public static readonly string Fixture;
        public static readonly DotNetKernel Kernel;

        static Host()
        {
            // The test runner's domain has the SDK's test host folder for its ApplicationBase, and
            // a test's own domain inherits it. A host program has the kernel beside it: point the
            // base at the test output, through Mono's live AppDomainSetup.
            string dir = Path.GetDirectoryName(typeof(Host).Assembly.Location);
            MethodInfo getSetup = typeof(AppDomain).GetMethod("getSetup", BindingFlags.NonPublic | BindingFlags.Instance);
            ((AppDomainSetup)getSetup.Invoke(AppDomain.CurrentDomain, null)).ApplicationBase = dir;
            Fixture = Path.Combine(dir, "QTMTestFixture.dll");
            Kernel = new DotNetKernel();
        }

        public static void Load(bool isExclusive = false)
        {
            string list = "";
            bool hide = false;
            Kernel.LoadTestDLL(Fixture, ref list, isExclusive, ref hide);
        }

        /// <summary>Parameter rows for RunTest from GetAllParamInfo; name=value sets and checks a row.</summary>
        public static object[,] Rows(string test, params string[] settings)
        {
            object info = null;
            Kernel.GetAllParamInfo(Fixture, test, ref info);
            object[] tables = (object[])info;
            int count = 0;
            foreach (object[,] t in tables) count += t.GetLength(1);
            object[,] rows = new object[count, 10];
            int row = 0;
            foreach (object[,] t in tables)
            {
                for (int i = 0; i < t.GetLength(1); i++, row++)
                {
                    object[] r = { t[0, i], t[3, i], t[6, i], t[5, i], t[2, i], t[4, i], t[7, i], t[8, i], t[1, i], t[12, i] };
                    for (int c = 0; c < 10; c++) rows[row, c] = r[c];
                    foreach (string s in settings)
                    {
                        string[] nv = s.Split(new[] { '=' }, 2);
                        if (nv[0] == (string)r[0]) { rows[row, 1] = nv[1]; rows[row, 9] = true; }
                    }
                }
            }
            return rows;
        }

        public static object Run(string test, object parameters, out int result, string failString = "False", bool newInstance = false)
        {
            object properties = new object[] { test, "", failString, newInstance };
            object table = null;
            int res = -1;
            ManualResetEvent done = new ManualResetEvent(false);
            TestDoneEventHandler handler = (name, r, p) => { if (name == test) { res = r; table = p; done.Set(); } };
            Kernel.OnTestDone += handler;
            try
            {
                Kernel.RunTest(Fixture, test, ref parameters, ref properties);
                if (!done.WaitOne(30000)) throw new TimeoutException(test);
            }
            finally
            {
                Kernel.OnTestDone -= handler;
            }
            result = res;
            return table;
        }

        /// <summary>The value (row 3) of the named column of an object[17,N] table, or null.</summary>
        public static object Value(object table, string name)
        {
            object[,] t = (object[,])table;
            for (int i = 0; i < t.GetLength(1); i++)
                if ((string)t[0, i] == name) return t[3, i];
            return null;
        }
    }
}
