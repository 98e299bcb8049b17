/*
 * Loads an assembly from a file and indexes each class in it as a TestClass keyed by full type
 * name, after reading the HideTests setting from its assembly-level QTMAssembly attribute.
 * Construction runs in a fixed order: load the assembly, read the attribute, add the classes, then
 * let each TestClass apply its attributes. CreateTestSelections later routes
 * Namespace.Class.Method keys to the matching TestClass. Deriving from MarshalByRefObject lets an
 * instance be used through a proxy from another application domain.
 */
#region Using directives

using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RALNOZA.QTMDotNetKernelInterface;

#endregion

namespace RALNOZA.QTMDotNetKernel.Registry
{
    public class TestAssembly : MarshalByRefObject
    {
        /// <summary>
        /// Stays false unless the assembly carries a QTMAssembly attribute; only the first such
        /// attribute is read.
        /// </summary>
        private bool hideTests;

        private Assembly assembly;

        private string name = "";
        /// <summary>
        /// TestClass objects keyed by TestClass.FullName; the Classes setter can replace the whole
        /// table.
        /// </summary>
        private Hashtable classes = new Hashtable();

        public TestAssembly()
        {
        }

        /// <summary>
        /// Exceptions from Assembly.LoadFrom and GetTypes are not caught here and reach the caller;
        /// failures for a single class are handled inside AddClass.
        /// </summary>
        public TestAssembly(string name)
        {
            this.name = name;
            assembly = Assembly.LoadFrom(this.name);
            GetAssemblyAttributes(assembly);
            foreach (Type type in assembly.GetTypes())
            {
                // Interfaces, structs and enums are skipped, so only class types, delegates
                // included, are indexed.
                if (type.IsClass == true)
                {
                    AddClass(type);
                }
            }

            ApplyAttributes();
        }

        public void GetAssemblyAttributes(Assembly assembly)
        {
            object[] attributes =
                assembly.GetCustomAttributes(typeof(QTMAssembly), false);
            foreach (object attribute in attributes)
            {
                if (attribute is QTMAssembly)
                {
                    QTMAssembly att = ((QTMAssembly) (attribute));
                    hideTests = att.HideTests;
                    return;
                }
            }

            return;
        }

        /// <summary>
        /// Lists the full names of the assemblies loaded in the current domain; the result does not
        /// depend on this instance's assembly.
        /// </summary>
        public String[] DebugDomain()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            Assembly[] assms = domain.GetAssemblies();
            var assemblies = new string[assms.Length];
            for (int count = 0; (count < assms.Length); count++)
            {
                assemblies[count] = assms[count].FullName;
            }

            return assemblies;
        }

        /// <summary>
        /// A duplicate name shows a message box, keeps the first class and still returns true. Only
        /// an exception from the TestClass constructor gives false, also after a message box.
        /// </summary>
        public bool AddClass(Type type)
        {
            try
            {
                TestClass newClass = new TestClass(type);
                if (!classes.Contains(newClass.FullName))
                {
                    classes.Add(newClass.FullName, newClass);
                }
                else
                {
                    MessageBox.Show("Duplicate : " +
                                    newClass.FullName);
                }

                return true;
            }
            catch (Exception e1)
            {
                MessageBox.Show("Error loading : " + e1.Message);
            }

            return false;
        }

        /// <summary>
        /// Stops at the first TestClass that throws; classes after it in enumeration order are not
        /// processed and no error is reported.
        /// </summary>
        public void ApplyAttributes()
        {
            try
            {
                foreach (TestClass testClass in classes.Values)
                {
                    testClass.ApplyAttributes();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keys take the form Namespace.Class.Method; the last dot splits class from method. A key
        /// with no dot names no test and is skipped.
        /// </summary>
        public void CreateTestSelections(Hashtable listOfTestParameter)
        {
            try
            {
                foreach (string testName in listOfTestParameter.Keys)
                {
                    if (testName.Trim().Length > 0 && testName.Contains("."))
                    {
                        // For example, "Lab.Power.Measure" gives method "Measure" and class
                        // "Lab.Power", and a key ending in a dot gives an empty method name.
                        string[] names = testName.Split('.');
                        string methodName = names[names.Length - 1];
                        string className =
                            testName.Substring(0,
                                               testName.Length -
                                               methodName.Length - 1);
                        // Keys whose class part matches no indexed class are ignored. A key that
                        // is not a string throws and ends the loop for all remaining keys.
                        if (classes.Contains(className))
                        {
                            TestClass testClass =
                                (TestClass) (classes[className]);
                            testClass.CreateTestSelections(methodName,
                                                           listOfTestParameter[
                                                               testName]);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public bool HideTests
        {
            get { return hideTests; }

            set { hideTests = value; }
        }

        public Assembly Assembly
        {
            set { assembly = value; }
            get { return assembly; }
        }

        public Hashtable Classes
        {
            set { classes = value; }
            get { return classes; }
        }
    }
}
