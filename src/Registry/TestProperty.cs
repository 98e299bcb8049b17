/*
 * Represents one reflected property of a test class as a TestParameter that the class's methods
 * can copy. Writable properties start as Input and read-only ones as Output. ApplyAttributes,
 * which needs Parent and its TestType, then lets a QTMParameter attribute set defaults, direction
 * and the comma list of tests the property applies to. Contains checks a test name against that
 * list.
 */
using System;
using System.Reflection;

namespace RALNOZA.QTMDotNetKernel.Registry
{
    /// <summary>
    /// A property is a test parameter only after ApplyAttributes sees a QTMParameter on it.
    /// </summary>
    public class TestProperty : MarshalByRefObject
    {
        #region Private Data
        private string name;
        private bool isTestParameter = false;
        private TestParameter parameter;
        private PropertyInfo pInfo;
        private TestClass parent;
        private string testList = "";
        #endregion

        public TestProperty() { }
        /// <summary>
        /// created is false when TestParameter yields no DataType for the property type.
        /// </summary>
        public TestProperty(PropertyInfo pInfo, out bool created)
        {
            created = true;
            name = pInfo.Name;
            parameter = new TestParameter(pInfo.Name);
            this.pInfo = pInfo;
            if (pInfo.CanWrite)
                parameter.IOType = "Input";
            else
                parameter.IOType = "Output";
            parameter.Type = pInfo.PropertyType;
            if (parameter.DataType == null)
                created = false;
        }

        #region Public Data
        public PropertyInfo PropertyInfo
        {
            get { return pInfo; }
            set { pInfo = value; }
        }
        public TestParameter Parameter
        {
            get { return parameter; }
            set { parameter = value; }
        }
        public TestClass Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public bool IsTestParameter
        {
            get { return isTestParameter; }
            set { isTestParameter = value; }
        }
        /// <summary>
        /// Trimmed on both get and set; assigning null throws.
        /// </summary>
        public string TestList
        {
            get { return testList.Trim(); }
            set { testList = value.Trim(); }
        }
        #endregion

        /// <summary>
        /// An empty list matches every test. Otherwise names are compared after trimming, so "A, B"
        /// matches "B". Errors return false.
        /// </summary>
        public bool Contains(string testName)
        {
            try
            {
                if (testList.Length == 0)
                    return true;

                string[] list = testList.Split(',');
                foreach (string s in list)
                {
                    if (s.Trim() == testName.Trim())
                        return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Only a QTMParameter marker makes this a test parameter. NumberOfElements is set before
        /// the defaults and limits, so they expand to the marker's element count.
        /// </summary>
        public void ApplyAttributes()
        {
            try
            {
                // Uses the first member with this name. An empty result throws, and the exception
                // is swallowed.
                MemberInfo[] mInfo = Parent.TestType.GetMember(Name);
                object[] attributes = mInfo[0].GetCustomAttributes(false);
                foreach (Attribute attr in attributes)
                {
                    if (attr is RALNOZA.QTMDotNetKernelInterface.QTMParameter)
                    {
                        isTestParameter = true;
                        RALNOZA.QTMDotNetKernelInterface.QTMParameter qParameter = (RALNOZA.QTMDotNetKernelInterface.QTMParameter)attr;
                        if (parameter.IsArray == true)
                            parameter.NumberOfElements = qParameter.NumberOfElements;
                        else
                            parameter.NumberOfElements = 1;
                        TestMethod.SetParamAttributes(qParameter, parameter);
                        // The attribute's direction overrides the Input or Output chosen from the
                        // setter in the constructor.
                        parameter.IOType = qParameter.IOType.ToString();
                        TestList = qParameter.TestList;
                    }
                }
            }
            catch { }
        }
    }
}
