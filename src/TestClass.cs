/*
 * Builds a registry entry from a reflected type. The constructor wraps each public method the
 * TestMethod wrapper accepts as a TestMethod and each public property as a TestProperty, keys both
 * by name, and then hands every property to every method. ApplyAttributes is a separate, later
 * step. Until it runs, IsTestClass stays false and the members have not read their own attributes.
 * CreateTestSelections then flags one named method and passes it parameter data. Exceptions raised
 * while adding members, applying attributes or selecting are caught and dropped without reaching
 * the caller. Deriving from MarshalByRefObject means callers in another application domain use an
 * instance through a proxy.
 */
using System;
using System.Runtime.Remoting;
using System.Reflection;
using RALNOZA.QTMDotNetKernelInterface;
using System.Windows.Forms;


namespace RALNOZA.QTMDotNetKernel
{   namespace Registry
    {
        public class TestClass:MarshalByRefObject
        {
            #region Attributes
            private System.Type type;
            private string fullName;
            /// <summary>
            /// Stays false until ApplyAttributes finds the QTMTestClass attribute on the type; no
            /// constructor sets it.
            /// </summary>
            private bool isTestClass = false;
            private object instance = null;
            /// <summary>
            /// Maps method name to TestMethod. With overloads, only the first valid method under a
            /// name is kept.
            /// </summary>
            private System.Collections.Hashtable methods = new System.Collections.Hashtable();
            /// <summary>
            /// Maps property name to TestProperty. The constructor also gives each entry to every
            /// method.
            /// </summary>
            private System.Collections.Hashtable properties = new System.Collections.Hashtable();
            #endregion
            #region Properties
            public string FullName
            {
                set
                {
                    this.fullName = value;
                }
                get
                {
                    return this.fullName;
                }
            }
            public System.Collections.Hashtable Methods
            {
                set
                {
                    this.methods = value;
                }
                get
                {
                    return this.methods;
                }
            }
            public System.Collections.Hashtable Properties
            {
                set
                {
                    this.properties = value;
                }
                get
                {
                    return this.properties;
                }
            }
            public bool IsTestClass
            {
                set
                {
                    this.isTestClass = value;
                }
                get
                {
                    return this.isTestClass;
                }
            }
            public System.Type TestType
            {
                set
                {
                    this.type = value;
                }
                get
                {
                    return this.type;
                }
            }
            public object Instance
            {
                set
                {
                    this.instance = value;
                }
                get
                {
                    return this.instance;
                }
            }
            #endregion
            #region Methods
            public TestClass()
            {
               
            }
            /// <summary>
            /// Fills both tables in order, methods first and properties second, and only then links
            /// them, so each method receives the full property set.
            /// </summary>
            public TestClass(System.Type type)
            {
                this.type = type;
                this.fullName = type.FullName;

                // GetMethods with no binding flags returns public static and instance methods,
                // inherited ones included. Each one is kept only if TestMethod reports it valid.
                System.Reflection.MethodInfo[] minfos = type.GetMethods();
              
                foreach (System.Reflection.MethodInfo minfo in minfos)
                {
                  this.AddMethod(minfo);
                }

                // Keeping only members of kind Property yields the type's public properties.
                System.Reflection.MemberInfo[] mems= type.GetMembers();
                foreach(System.Reflection.MemberInfo m in mems)
                {
                    if (m.MemberType == System.Reflection.MemberTypes.Property){
                        System.Reflection.PropertyInfo pi = (System.Reflection.PropertyInfo)m;
                        this.AddProperty(pi);
                    }
                }
                //Associate properties to methods in the class
                foreach (TestMethod t in methods.Values)
                {
                    // With M methods and P properties this makes M × P AddProperty calls.
                    foreach (TestProperty p in properties.Values)
                    {
                        t.AddProperty(p);
                    }
                }

            }
            /// <summary>
            /// Returns false when TestMethod rejects the method or its construction throws. A valid
            /// method whose name is already present is not stored, but true is still returned.
            /// </summary>
            private bool AddMethod(System.Reflection.MethodInfo methodInfo)
            {
                try
                {
                    bool valid;
                    TestMethod tMethod = new TestMethod(methodInfo, out valid);
                    if (valid)
                    {
                        tMethod.Parent = this;

                        if (!this.methods.Contains(tMethod.Name))
                            this.methods.Add(tMethod.Name, tMethod);

                        return true;
                    }
                }
                catch
                { }
                return false;
            }
            /// <summary>
            /// Follows the same rules as AddMethod: invalid or throwing properties give false, and
            /// a duplicate name keeps the first entry.
            /// </summary>
            private bool AddProperty(System.Reflection.PropertyInfo pInfo)
            {
                try
                {
                    bool valid;
                    TestProperty tProp = new TestProperty(pInfo, out valid);

                    if (valid)
                    {
                        tProp.Parent = this;
                        if (!this.properties.Contains(tProp.Name))
                            this.properties.Add(tProp.Name, tProp);

                        return true;
                    }
                }
                catch
                { }
                return false;
            }
            public void ApplyAttributes()
            {
                // Reads only the class's own attributes here. Properties and methods read theirs
                // in the loops below.
                Attribute[] attrs = Attribute.GetCustomAttributes(this.TestType);

                foreach (Attribute a in attrs)
                {

                    if (a is QTMTestClass)
                    {
                        this.IsTestClass=true;
                        break;
                    }
                }

                // Properties run before methods, each loop inside its own try. A throw stops the
                // remaining properties, but the method loop still runs.
                try
                {
                    foreach (TestProperty p in properties.Values)
                    {
                        p.ApplyAttributes();
                    }
                }
                catch
                { }
                try
                {
                    foreach (TestMethod m in methods.Values)
                    {
                        m.ApplyAttributes();
                    }
                }
                catch
                { }
            }
            /// <summary>
            /// Unknown method names are ignored, and exceptions from the method are swallowed, so
            /// the caller gets no sign that nothing was selected.
            /// </summary>
            public void CreateTestSelections(string methodName, object parameters)
            {
                try
                {
                    if (methods.Contains(methodName))
                    {
                        TestMethod tM = (TestMethod)methods[methodName];
                        tM.Selected = true;
                        tM.CreateParameterSelections(parameters);
                    }
                }
                catch
                { }
            }
            #endregion
        }
    }
}
