/*
 * Tests DotNetKernel the way the host calls it: loading and unloading the fixture, running tests
 * with parameter rows built by Host, reading QTMTest and QTMParameter data, stopping a running
 * test, and passing each DebugMessage call on to its kernel event. Every test uses the single
 * Host.Kernel. xUnit calls Dispose after each test, and Dispose unloads both the shared and the
 * exclusive load so that the next test starts with nothing loaded. Unloading something that is not
 * loaded just returns false, so these calls do no harm when a test loaded nothing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMInterface;
using Xunit;

namespace QTMDotNetKernel.Tests
{
    /// <summary>One test a job, through DotNetKernel as the host calls it.</summary>
    public class KernelJobTests : IDisposable
    {
        /// <summary>
        /// Tests are keyed as namespace, class and method name, for example Fixture.Bench.Add.
        /// </summary>
        const string Bench = "Fixture.Bench.";
        DotNetKernel kernel = Host.Kernel;

        public void Dispose()
        {
            kernel.UnLoadTestDLL(Host.Fixture, false);
            kernel.UnLoadTestDLL(Host.Fixture, true);
        }

        [Fact]
        public void LoadListsTestsAndHelpers()
        {
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Host.Fixture, ref list, false, ref hide));
            // TEST_SEP splits the list into two parts: the tests, then the methods marked
            // IsQTMTest = false. Helper is in the second part.
            string[] parts = list.Split(DotNetKernel.TEST_SEP);
            Assert.Equal(2, parts.Length);
            // The test part is trimmed of a trailing comma before it is split.
            string[] tests = parts[0].TrimEnd(',').Split(',');
            Assert.Contains(Bench + "Add", tests);
            Assert.Contains(Bench + "Twice", tests);
            Assert.DoesNotContain(Bench + "Helper", tests);
            // Methods inherited from object, such as ToString, are not listed.
            Assert.DoesNotContain(Bench + "ToString", tests);
            Assert.Contains(Bench + "Helper", parts[1].Split(','));
            // hide comes from the fixture's QTMAssembly(HideTests = true).
            Assert.True(hide);
        }

        [Fact]
        public void UnloadOnceThenNotLoaded()
        {
            Host.Load();
            Assert.True(kernel.UnLoadTestDLL(Host.Fixture, false));
            // A second unload finds nothing loaded and returns false.
            Assert.False(kernel.UnLoadTestDLL(Host.Fixture, false));
        }

        [Fact]
        public void RunReportsPassFailAndException()
        {
            Host.Load();
            int result;
            // value 5 times Gain 7 gives scaled 35, and Scale returns "ok". That differs from the
            // fail string "TOO BIG", so the result is 1 (pass). The property values are read back
            // after the run, so Gain reads "7".
            object table = Host.Run(Bench + "Scale", Host.Rows(Bench + "Scale", "value=5", "Gain=7"), out result, "TOO BIG");
            Assert.Equal(1, result);
            Assert.Equal("35", Host.Value(table, "scaled"));
            Assert.Equal("ok", Host.Value(table, "ReturnValue"));
            Assert.Equal("scaled", Host.Value(table, "Status"));
            Assert.Equal("7", Host.Value(table, "Gain"));

            // 20 × 7 = 140, which is over 100, so Scale returns "TOO BIG". That equals the fail
            // string, so the result is 0.
            Host.Run(Bench + "Scale", Host.Rows(Bench + "Scale", "value=20", "Gain=7"), out result, "TOO BIG");
            Assert.Equal(0, result);

            // A thrown exception gives result 2. The table passed to OnTestDone is an exception
            // whose InnerException is the test's own.
            table = Host.Run(Bench + "Fail", Host.Rows(Bench + "Fail"), out result);
            Assert.Equal(2, result);
            Assert.Equal("boom", Assert.IsAssignableFrom<Exception>(table).InnerException.Message);

            // An unknown test name also gives result 2 and an exception rather than a throw from
            // RunTest.
            table = Host.Run(Bench + "Missing", new object[0, 10], out result);
            Assert.Equal(2, result);
            Assert.IsAssignableFrom<Exception>(table);
        }

        [Fact]
        public void ExclusiveRunsInOwnDomainAndReportsBack()
        {
            string list = "";
            bool hide = false;
            // An exclusive load creates exactly one AppDomain, named after the fixture's path.
            Assert.True(kernel.LoadTestDLL(Host.Fixture, ref list, true, ref hide));
            Assert.Contains(Bench + "Global", list);
            AppDomain domain = kernel.domainList.Cast<AppDomain>().Single();
            Assert.Equal(Host.Fixture, domain.FriendlyName);

            string text = null;
            TextOutEventHandler onText = (w, t, l) => { if (w == "Log") text = t; };
            kernel.OnTextOut += onText;
            try
            {
                // This value is set in the runner's domain, and the test returns it from its own
                // domain, so the kernel carries the global table across to that domain.
                GlobalVariable.SetGlobalVariable("Who", "host value");
                int result;
                object table = Host.Run(Bench + "Global", Host.Rows(Bench + "Global", "name=Who"), out result);
                Assert.Equal(1, result);
                Assert.Equal("host value", Host.Value(table, "ReturnValue"));
                // The test's DebugMessage.Write in the exclusive domain reaches the kernel's
                // OnTextOut here, and its text carries that domain's name.
                Assert.Equal("from " + Host.Fixture, text);
            }
            finally
            {
                kernel.OnTextOut -= onText;
            }
            Assert.True(kernel.UnLoadTestDLL(Host.Fixture, true));
            Assert.Empty(kernel.domainList);
            // After the exclusive unload the domain list is empty, and a second unload returns
            // false.
            Assert.False(kernel.UnLoadTestDLL(Host.Fixture, true));
        }

        [Fact]
        public void DescribeReadsQTMTest()
        {
            Host.Load();
            Assert.Equal("Adds two numbers", kernel.GetTestDescription(Host.Fixture, Bench + "Add"));
            Assert.Equal("E42", kernel.GetTestErrorCode(Host.Fixture, Bench + "Add"));
            DotNetKernel.TestCaseProperties flags = kernel.GetTestCaseProperties(Host.Fixture, Bench + "Add");
            Assert.True(flags.canAddToTestPlan);
            Assert.True(flags.isSetupTest);
            Assert.False(flags.isTearDownTest);

            // For an unknown test the description and error code are empty strings and all flags
            // are false; nothing is thrown.
            Assert.Equal("", kernel.GetTestDescription(Host.Fixture, Bench + "Nope"));
            Assert.Equal("", kernel.GetTestErrorCode(Host.Fixture, Bench + "Nope"));
            flags = kernel.GetTestCaseProperties(Host.Fixture, Bench + "Nope");
            Assert.False(flags.canAddToTestPlan || flags.isSetupTest || flags.isTearDownTest);
        }

        [Fact]
        public void ParamInfoGivesArgumentsCustomAndOtherProperties()
        {
            Host.Load();
            object info = null;
            kernel.GetAllParamInfo(Host.Fixture, Bench + "Scale", ref info);
            object[] tables = (object[])info;
            // There are three tables: the method's arguments, the properties whose QTMParameter
            // TestList names the test, and the remaining properties.
            Assert.Equal(3, tables.Length);
            object[,] args = (object[,])tables[0];
            Assert.Equal(17, args.GetLength(0));
            Assert.Equal(new object[] { "value", "scaled" }, new[] { args[0, 0], args[0, 1] });
            // Row 3 holds the value, taken here from DefaultValue "4". Row 5 holds UpperLimit "9".
            // Row 4 holds the IO type, "Output" for the out argument.
            Assert.Equal("4", args[3, 0]);
            Assert.Equal("9", args[5, 0]);
            Assert.Equal("Output", args[4, 1]);
            Assert.Equal("2", Host.Value(tables[1], "Gain"));
            Assert.Equal("", Host.Value(tables[1], "Status"));
            // NumberOfElements 3 with DefaultValue "5" gives "5,5,5".
            Assert.Equal("5,5,5", Host.Value(tables[1], "Taps"));
            Assert.NotNull(Host.Value(tables[2], "History"));
            // History has no QTMParameter, so it appears in the third table. Gain is already in
            // the second table and is not repeated here.
            Assert.Null(Host.Value(tables[2], "Gain"));
        }

        [Fact]
        public void StopSetsTheFlagsTheTestPolls()
        {
            Host.Load();
            try
            {
                object parameters = Host.Rows(Bench + "WaitForStop");
                // The properties are built here with the fail string "timeout", so a run that ends
                // by timing out would report a fail.
                object properties = new object[] { "stop", "", "timeout", false };
                int result = -1;
                object table = null;
                var done = new System.Threading.ManualResetEvent(false);
                TestDoneEventHandler handler = (n, r, p) => { result = r; table = p; done.Set(); };
                kernel.OnTestDone += handler;
                kernel.RunTest(Host.Fixture, Bench + "WaitForStop", ref parameters, ref properties);
                // The pause gives the test time to start polling before StopTest sets both flags.
                System.Threading.Thread.Sleep(200);
                kernel.StopTest();
                Assert.True(done.WaitOne(30000));
                kernel.OnTestDone -= handler;
                // "stopped" differs from the fail string, so the result is 1.
                Assert.Equal(1, result);
                Assert.Equal("stopped", Host.Value(table, "ReturnValue"));
            }
            finally
            {
                // gVariables is static and shared by every later test in this domain. Leaving the
                // flags at "True" would make the next WaitForStop return at once.
                GlobalVariable.SetGlobalVariable("QTM_STOP", "False");
                GlobalVariable.SetGlobalVariable("QSPR_STOP", "False");
            }
        }

        [Fact]
        public void EveryDebugMessageReachesItsEvent()
        {
            Host.Load();
            var seen = new ArrayList();
            // Only window W is recorded, so OnTextOut text from other windows does not enter the
            // list.
            TextOutEventHandler a = (w, t, l) => { if (w == "W") seen.Add("TextOut " + t + " " + l); };
            PrintDebugEventHandler b = (w, h, v) => seen.Add("PrintDebug " + h + " " + string.Join(",", v));
            ClearDebugMsgEventHandler c = w => seen.Add("Clear " + w);
            SaveDebugMsgEventHandler d = (w, x) => seen.Add("Save " + w + " " + x);
            ClearAllDebugMsgEventHandler e = () => seen.Add("ClearAll");
            SaveAllDebugMsgEventHandler f = x => seen.Add("SaveAll " + x);
            TPL2WindowEventHandler g = (w, cmd, i) => seen.Add("Tpl2 " + cmd + " " + (i != null));
            HTMLWindowEventHandler h2 = (w, cmd, t) => seen.Add("HTML " + cmd + " " + t);
            GenericMsgEventHandler i2 = (m, data, pt, pn) => seen.Add("Generic " + m + " " + (data != null));
            GenericParamMsgEventHandler j = (m, id, n, v, u, lo, up, pt, pn) => seen.Add("GenericParam " + n + "=" + v + " " + lo + ".." + up);
            CustomMsgEventHandler k = (cd, pt, pn) => seen.Add("Custom " + cd);
            kernel.OnTextOut += a; kernel.OnPrintDebug += b; kernel.OnClearDebugMsg += c; kernel.OnSaveDebugMsg += d;
            kernel.OnClearAllDebugMsg += e; kernel.OnSaveAllDebugMsg += f; kernel.OnTPL2WindowMsg += g;
            kernel.OnHTMLWindowMsg += h2; kernel.OnGenericMsg += i2; kernel.OnGenericParamMsg += j; kernel.OnCustomMsg += k;
            int result;
            Host.Run(Bench + "Messages", Host.Rows(Bench + "Messages"), out result);
            // The handlers are removed before the asserts so that later tests on the shared kernel
            // cannot add to this list.
            kernel.OnTextOut -= a; kernel.OnPrintDebug -= b; kernel.OnClearDebugMsg -= c; kernel.OnSaveDebugMsg -= d;
            kernel.OnClearAllDebugMsg -= e; kernel.OnSaveAllDebugMsg -= f; kernel.OnTPL2WindowMsg -= g;
            kernel.OnHTMLWindowMsg -= h2; kernel.OnGenericMsg -= i2; kernel.OnGenericParamMsg -= j; kernel.OnCustomMsg -= k;
            Assert.Equal(1, result);
            // The order matches the calls in Bench.Messages. "Tpl2 Update True" and "Generic type
            // True" check that the data objects arrive non-null.
            Assert.Equal(new object[] { "TextOut text Info", "PrintDebug Header a,b", "Clear W", "Save W True", "ClearAll",
                                        "SaveAll False", "Tpl2 Update True", "HTML Write <b>x</b>", "Generic type True",
                                        "GenericParam V=3 0..5", "Custom <data/>" }, seen.ToArray());
        }
    }
}
