// A test assembly for the kernel's tests and the example host: a test class with the method and
// property shapes that the kernel's jobs rest on.
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMInterface;

[assembly: QTMAssembly(HideTests = true)]

namespace Fixture
{
    public enum Mode { Off, On = 5 }
    public enum Level : byte { Low, High = 200 }

    [QTMTestClass]
    public class Bench
    {
        private int calls;

        /// <summary>
        /// DefaultValue "2" is what the parameter info reports for Gain, not the initial value 1.
        /// The TestList has a space after its comma, and Gain is still treated as a parameter of
        /// Scale.
        /// </summary>
        [QTMParameter(DefaultValue = "2", LowerLimit = "0", UpperLimit = "10", UnitOfMeasure = "dB", TestList = "Scale, Count")]
        public int Gain { get; set; } = 1;

        /// <summary>
        /// An output property with a private setter. Before any run, its parameter info value is
        /// "".
        /// </summary>
        [QTMParameter(IOType = IOTypes.Output, Description = "last status")]
        public string Status { get; private set; } = "";

        /// <summary>
        /// Has no QTMParameter, so the kernel reports it only among the other properties, never as
        /// a parameter of a test.
        /// </summary>
        public int[] History { get; private set; } = new int[0];

        /// <summary>
        /// NumberOfElements 3 with DefaultValue "5" is reported as "5,5,5".
        /// </summary>
        [QTMParameter(NumberOfElements = 3, DefaultValue = "5", TestList = "Shift")]
        public int[] Taps { get; set; } = new int[0];

        [QTMTest(Description = "Adds two numbers", ErrorCode = "E42", CanAddToTestPlan = true, IsSetupTest = true)]
        public int Add(int a, double b)
        {
            // The cast truncates b: Add(2, 3.9) gives 2 + 3 = 5.
            return a + (int)b;
        }

        /// <summary>
        /// Names the argument value, so these limits and this default apply to it rather than to a
        /// property.
        /// </summary>
        [QTMParameter(ArgumentName = "value", DefaultValue = "4", LowerLimit = "1", UpperLimit = "9")]
        public string Scale(int value, out double scaled)
        {
            scaled = value * Gain;
            Status = "scaled";
            History = new int[] { value, Gain };
            // With Gain 7, value 5 gives 35 and "ok", while value 20 gives 140 and "TOO BIG".
            return scaled > 100 ? "TOO BIG" : "ok";
        }

        public bool Count(ref int count, string text)
        {
            // Count 4 with text "abcd" becomes 8 and returns true. Once the sum reaches 10 it
            // returns false.
            count += text.Length;
            return count < 10;
        }

        public string Convert(int hex, int flag, double d, string s, char c, bool b, Mode m, int? n,
                              int[] ints, string[] words, Mode[] modes, DataTable table)
        {
            // Every argument is a different kind the kernel must convert. d is written with the
            // invariant culture, so 1.5 always shows as "1.5". A null n shows as "null". A null
            // table throws.
            return string.Join("|", hex, flag, d.ToString(CultureInfo.InvariantCulture), s, c, b, m,
                               n.HasValue ? n.ToString() : "null", string.Join("+", ints),
                               string.Join("+", words), string.Join("+", modes), table.Rows.Count);
        }

        [QTMParameter(ArgumentName = "level", DefaultValue = "High")]
        public string Shift(Level level, ref Mode mode)
        {
            // Toggles the mode: On becomes Off, and any other value becomes On.
            mode = mode == Mode.On ? Mode.Off : Mode.On;
            return level + " " + Taps.Length;
        }

        public int Counter()
        {
            // calls belongs to the instance, so the count starts again at 1 in each new Bench.
            return ++calls;
        }

        public static string Twice(string s)
        {
            return s + s;
        }

        public string Fail()
        {
            // The kernel reports this with result 2, and "boom" is the message of the inner
            // exception.
            throw new InvalidOperationException("boom");
        }

        public string Global(string name)
        {
            // The text names the AppDomain the test runs in, so an exclusive load can be told
            // apart from a shared one.
            DebugMessage.Write("Log", "from " + AppDomain.CurrentDomain.FriendlyName);
            // Reads the global table of the current AppDomain. A name that is not there gives
            // null.
            return (string)GlobalVariable.gVariables[name];
        }

        public string WaitForStop()
        {
            // 200 polls at 50 ms each wait about 10 s. The method returns "stopped" only when both
            // flags are the string "True".
            for (int i = 0; i < 200; i++)
            {
                if ((string)GlobalVariable.gVariables["QTM_STOP"] == "True" && (string)GlobalVariable.gVariables["QSPR_STOP"] == "True")
                    return "stopped";
                Thread.Sleep(50);
            }
            return "timeout";
        }

        public void Messages()
        {
            // Calls every raiser once, in a fixed order that the message test checks.
            DebugMessage.Write("W", "text");
            DebugMessage.PrintDebug("W", PrintMsgOptions.Header, "a", "b");
            DebugMessage.ClearDebugMsg("W");
            DebugMessage.SaveDebugMsg("W", true);
            DebugMessage.ClearAllDebugMsg();
            DebugMessage.SaveAllDebugMsg(false);
            DebugMessage.Tpl2WindowMsg("W", Tpl2Command.Update, new Tpl2Info());
            DebugMessage.HTMLWindowMsg("W", HTMLCommand.Write, "<b>x</b>");
            DebugMessage.GenericMsg("type", new GenericTestData(), 7, "");
            DebugMessage.GenericParamMsg("type", "1", "V", "3", "V", "0", "5", 7, "");
            DebugMessage.CustomMsg("<data/>", 7, "");
        }

        /// <summary>
        /// Excluded from the test list by IsQTMTest = false, but still listed as a helper.
        /// </summary>
        [QTMTest(IsQTMTest = false)]
        public int Helper()
        {
            return 7;
        }
    }
}
