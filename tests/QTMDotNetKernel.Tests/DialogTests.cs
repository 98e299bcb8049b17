/*
 * Drives the kernel's test selection dialog from inside a test and checks what Options returns and
 * leaves in the table. The helper hooks Application.Idle before calling Options, so the handler
 * runs once the dialog's message loop is idle, finds the open DotNetTestSelectionUI and clicks the
 * named button just as a user would.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using RALNOZA.QTMDotNetKernel.Dialogs;
using Xunit;

namespace QTMDotNetKernel.Tests
{
    /// <summary>Options opens the selection dialog; these close it as the user would.</summary>
    public class DialogTests
    {
        static bool Options(ref Hashtable table, string button)
        {
            EventHandler idle = null;
            // The handler is declared as null first so that the lambda can refer to itself when it
            // unhooks.
            idle = (s, e) =>
            {
                // If no selection dialog is open yet, the handler returns and tries again on the
                // next idle event.
                foreach (Form form in Application.OpenForms)
                {
                    if (form is DotNetTestSelectionUI)
                    {
                        // Unhooking before the click means only one button is ever pressed, even
                        // if more idle events arrive before Options returns.
                        Application.Idle -= idle;
                        ((Button)form.Controls.Find(button, true)[0]).PerformClick();
                        return;
                    }
                }
            };
            Application.Idle += idle;
            return Host.Kernel.Options(Host.Fixture, ref table, false);
        }

        [Fact]
        public void OkReturnsTheSelectedTestsWithTheirCheckedParameters()
        {
            Hashtable table = new Hashtable();
            // An entry is placed in the table before OK so the test can check that it is still
            // there afterwards; Helper is not a listed test.
            table.Add("Fixture.Bench.Helper", new object[0, 10]);
            Assert.True(Options(ref table, "btnOk"));
            Assert.Contains("Fixture.Bench.Helper", table.Keys.Cast<string>());
            Assert.Contains("Fixture.Bench.Add", table.Keys.Cast<string>());
            Assert.DoesNotContain("Fixture.Bench.get_Gain", table.Keys.Cast<string>());
            object[,] scale = (object[,])table["Fixture.Bench.Scale"];
            // Each parameter column has 17 rows, the same shape that GetAllParamInfo gives.
            Assert.Equal(17, scale.GetLength(0));
            string[] names = Enumerable.Range(0, scale.GetLength(1)).Select(i => (string)scale[0, i]).ToArray();
            // The method's own arguments come first, in declaration order, followed by properties
            // whose TestList names Scale, such as Gain. History has no QTMParameter and is left
            // out.
            Assert.Equal(new[] { "value", "scaled" }, names.Take(2));
            Assert.Contains("Gain", names);
            Assert.DoesNotContain("History", names);
        }

        [Fact]
        public void CancelReturnsFalseAndKeepsTheTable()
        {
            Hashtable table = new Hashtable();
            table.Add("Fixture.Bench.Add", "kept");
            Hashtable before = table;
            Assert.False(Options(ref table, "btnCancel"));
            // Cancel leaves the caller's table untouched: it is the same instance with the same
            // contents.
            Assert.Same(before, table);
            Assert.Equal("kept", table["Fixture.Bench.Add"]);
        }
    }
}
