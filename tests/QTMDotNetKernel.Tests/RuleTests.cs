/*
 * Runs the kernel against a fixture assembly. Each test builds argument rows from name=value text
 * through Host, runs a named fixture test and reads values back from the returned table. Other
 * tests read the tables returned by GetAllParamInfo, or check how TestParameter derives its
 * properties from a reflected type. xUnit builds a new RuleTests for every fact, so the fixture is
 * loaded before each one and unloaded after it.
 */
using System;
using System.Data;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMDotNetKernel.Registry;
using RALNOZA.QTMDotNetKernelInterface;
using Xunit;

namespace QTMDotNetKernel.Tests
{
    /// <summary>The rules that the jobs rest on.</summary>
    public class RuleTests : IDisposable
    {
        /// <summary>
        /// Prefix of the full names of the fixture tests; each test's name is appended to it.
        /// </summary>
        const string Bench = "Fixture.Bench.";
        DotNetKernel kernel = Host.Kernel;

        public RuleTests()
        {
            Host.Load();
        }

        public void Dispose()
        {
            kernel.UnLoadTestDLL(Host.Fixture, false);
        }

        [Fact]
        public void TextBecomesTypedArguments()
        {
            DataTable table = new DataTable("table");
            table.Columns.Add("x");
            table.Rows.Add("1");
            table.Rows.Add("2");
            object[,] rows = Host.Rows(Bench + "Convert", "hex=0x1F", "flag=yes", "d=1.5", "s=hi", "c= z ", "b=on", "m=On",
                                       "n=", "ints=1,2,3", "words=a,_\"_b,c_\"_,d", "modes=Off,On");
            // Host.Rows gives one row per argument, with the name in column 0 and the value in
            // column 1. The table argument is passed as an object rather than as text, so its
            // value is replaced here.
            for (int i = 0; i < rows.GetLength(0); i++)
                if ((string)rows[i, 0] == "table") rows[i, 1] = table;
            int result;
            object output = Host.Run(Bench + "Convert", rows, out result);
            Assert.Equal(1, result);
            // Each field traces one conversion: 0x1F becomes 31, yes becomes 1, the padded char is
            // trimmed to z, on becomes True and an empty value becomes null. The _"_ marks keep
            // b,c together as one array element, and the last field is the table's two rows.
            Assert.Equal("31|1|1.5|hi|z|True|On|null|1+2+3|a+b,c+d|Off+On|2", Host.Value(output, "ReturnValue"));

            // An enum over byte, and a by-ref enum that comes back through its virtual output.
            output = Host.Run(Bench + "Shift", Host.Rows(Bench + "Shift", "modeREF=Off"), out result);
            Assert.Equal(1, result);
            Assert.Equal("High 3", Host.Value(output, "ReturnValue"));
            // level and mode are read from output columns; mode is the output half of modeREF,
            // which went in as Off.
            Assert.Equal("200", Host.Value(output, "level"));
            Assert.Equal("On", Host.Value(output, "mode"));
        }

        [Fact]
        public void DataTypeFollowsTheReflectedType()
        {
            // Setting Type derives the other properties: a by-ref array of short reports its
            // element type as Int16 and sets IsArray, IsRef and IsSingle.
            TestParameter p = new TestParameter("p") { Type = typeof(short[]).MakeByRefType() };
            Assert.Equal("Int16", p.DataType);
            Assert.True(p.IsArray && p.IsRef && p.IsSingle);

            p = new TestParameter("p") { Type = typeof(Fixture.Mode) };
            Assert.Equal("Int", p.DataType);
            // An enum reports Int, and its constraints list each name with its value.
            Assert.Equal("Off=0;On=5", p.Constraints);
            Assert.Equal(DisplayHints.GENERIC_ENUM, p.DisplayHint);

            p = new TestParameter("p") { Type = typeof(Fixture.Mode[]) };
            // For an array, Type holds the element type and IsArray marks the array.
            Assert.Equal(typeof(Fixture.Mode), p.Type);
            Assert.True(p.IsArray);

            p = new TestParameter("p") { Type = typeof(double?) };
            Assert.Equal("Double", p.DataType);
            Assert.True(p.IsNullable);

            p = new TestParameter("p") { Type = typeof(int?[]) };
            Assert.Equal("Int", p.DataType);
            Assert.True(p.IsArray && p.IsNullable);

            p = new TestParameter("p") { Type = typeof(DataTable) };
            Assert.True(p.IsDataTable);
        }

        [Fact]
        public void RefArgumentHasInputAndVirtualOutputInOrder()
        {
            object info = null;
            kernel.GetAllParamInfo(Host.Fixture, Bench + "Count", ref info);
            // Element 0 of the info is the argument table, with one column per argument: row 0
            // holds names and row 4 directions.
            object[,] args = (object[,])((object[])info)[0];
            Assert.Equal(new object[] { "countREF", "count", "text" }, new[] { args[0, 0], args[0, 1], args[0, 2] });
            Assert.Equal(new object[] { "Input", "Output", "Input" }, new[] { args[4, 0], args[4, 1], args[4, 2] });

            int result;
            object table = Host.Run(Bench + "Count", Host.Rows(Bench + "Count", "countREF=3", "text=abcd"), out result);
            Assert.Equal(1, result);
            // count comes back as 3 plus the four characters of text, and ReturnValue is null.
            Assert.Equal("7", Host.Value(table, "count"));
            Assert.Null(Host.Value(table, "ReturnValue"));

            Host.Run(Bench + "Count", Host.Rows(Bench + "Count", "countREF=8", "text=abcd"), out result);
            // With countREF=8 the run reports 0 instead of 1.
            Assert.Equal(0, result);
        }

        [Fact]
        public void TestListChecksAPropertyForTheTestsItNames()
        {
            Assert.Equal(true, Checked(Bench + "Scale", "Gain"));
            Assert.Equal(true, Checked(Bench + "Count", "Gain"));
            Assert.Equal(false, Checked(Bench + "Add", "Gain"));
        }

        /// <summary>
        /// Looks up name in row 0 of the property table, which is element 1 of the info, and
        /// returns row 12 of that column. An unknown name gives null, which fails both the true and
        /// the false asserts.
        /// </summary>
        object Checked(string test, string name)
        {
            object info = null;
            kernel.GetAllParamInfo(Host.Fixture, test, ref info);
            object[,] t = (object[,])((object[])info)[1];
            for (int i = 0; i < t.GetLength(1); i++)
                if ((string)t[0, i] == name) return t[12, i];
            return null;
        }

        [Fact]
        public void InstanceIsReusedUnlessANewOneIsAsked()
        {
            int result;
            object table = Host.Run(Bench + "Counter", Host.Rows(Bench + "Counter"), out result);
            Assert.Equal("1", Host.Value(table, "ReturnValue"));
            Assert.Equal("2", Host.Value(table, "Gain"));
            // A second run on the same instance returns 2. Passing the extra arguments asks for a
            // new instance, so the count starts again at 1.
            Assert.Equal("2", Host.Value(Host.Run(Bench + "Counter", Host.Rows(Bench + "Counter"), out result), "ReturnValue"));
            Assert.Equal("1", Host.Value(Host.Run(Bench + "Counter", Host.Rows(Bench + "Counter"), out result, "False", true), "ReturnValue"));
        }

        [Fact]
        public void StaticTestRunsWithoutInstance()
        {
            int result;
            object table = Host.Run(Bench + "Twice", Host.Rows(Bench + "Twice", "s=ab"), out result);
            Assert.Equal(1, result);
            // No instance is needed: ab comes back repeated as abab.
            Assert.Equal("abab", Host.Value(table, "ReturnValue"));
        }
    }
}
