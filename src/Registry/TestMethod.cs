/*
 * Wraps one reflected method as a test entry whose parameters sit in a hashtable keyed by name,
 * for selection and argument building. The constructor reads the QTMTest attribute, flags static,
 * system and accessor methods, and turns each declared parameter and the return value into a
 * TestParameter. A ref parameter that TestParameter marks IsRef becomes two entries: a virtual
 * Output clone under its own name and the input under the name plus "REF". ApplyAttributes must
 * run after Parent is set and the parent's properties exist, because it merges QTMParameter
 * attributes and the parent's test properties into those entries. The getters then filter the
 * hashtable by Argument, CheckedState, IOType and HasAttributes, and the list getters rebuild
 * signature order.
 */
using System;
using System.Reflection;
using System.Collections;
using RALNOZA.QTMDotNetKernelInterface;
using System.Windows.Forms;

namespace RALNOZA.QTMDotNetKernel.Registry
{
    public class TestMethod : MarshalByRefObject
    {
        #region Private Data
        private string name;
        private bool isTestMethod = false;
        private bool selected = false;
        private MethodInfo info;
        private bool isSystemMethod = false;
        private bool isStatic = false;
        private bool isPropertyMethod = false;
        private string description = "";
        private string errorCode = "";
        private bool canAddToTestPlan = false;
        private bool isSetupTest = false;
        private bool isTearDownTest = false;
        private TestClass parent;
        /// <summary>
        /// Keys are shared by arguments, the return value and property entries added by
        /// AddProperty, so a property whose name matches an existing key is not added.
        /// </summary>
        private Hashtable parameters = new Hashtable();
        #endregion

        #region Static Data
        /// <summary>
        /// Key used for any parameter whose reflected name comes back null, as the return
        /// parameter's can.
        /// </summary>
        private const string RETURN_PARAM_NAME = "ReturnValue";
        #endregion
        public TestMethod()
        {
        }

        /// <summary>
        /// created ends false if any declared parameter cannot be stored. The return value's
        /// outcome is ignored, so an unusable return type still leaves created true.
        /// </summary>
        public TestMethod(MethodInfo info, out bool created)
        {
            created = true;
            name = info.Name;
            this.info = info;

            isSystemMethod = SystemMethod(info);

            // Only the first non-inherited QTMTest is read here for descriptive flags; IsQTMTest
            // and QTMParameter attributes are applied later by ApplyAttributes.
            object[] mAttrList = info.GetCustomAttributes(typeof(QTMTest), false);
            QTMTest qTestAttr;
            if (mAttrList.Length > 0 && mAttrList[0] is QTMTest)
            {
                qTestAttr = (QTMTest)mAttrList[0];
                description = qTestAttr.Description;
                errorCode = qTestAttr.ErrorCode;
                canAddToTestPlan = qTestAttr.CanAddToTestPlan;
                isSetupTest = qTestAttr.IsSetupTest;
                isTearDownTest = qTestAttr.IsTearDownTest;
            }

            if (info.IsStatic)
                isStatic = true;

            // Detection is by prefix alone. AddProperty later strips these four characters to get
            // the property name, and ApplyAttributes keeps property methods from becoming tests by
            // default.
            if (name.StartsWith("get_") || name.StartsWith("set_"))
                isPropertyMethod = true;

            ParameterInfo[] pInfoList = info.GetParameters();
            foreach (ParameterInfo pInfo in pInfoList)
            {
                if (AddParameter(pInfo, false) == false)
                    created = false;
            }
            // Added after the declared parameters, so a declared parameter already stored under
            // the same key keeps its entry.
            AddParameter(info.ReturnParameter, true);
        }

        /// <summary>
        /// Returns true when the parameter is stored, already present, or is a Boolean return value
        /// that is skipped. Returns false when DataType is null or any step throws.
        /// </summary>
        private bool AddParameter(ParameterInfo parameterInfo, bool IsReturnType)
        {
            try
            {
                TestParameter parameter = new TestParameter(parameterInfo.Name);
                parameter.Type = parameterInfo.ParameterType;
                // A Boolean return counts as success but is not stored, so methods returning bool
                // expose no return-value output.
                if (IsReturnType == true && parameter.DataType == "Boolean")
                    return true;

                if (parameter.Name == null)
                    parameter.Name = RETURN_PARAM_NAME;
                // out parameters become Output and lose IsRef, so they get no "REF" input twin.
                if (parameterInfo.IsOut == true)
                {
                    parameter.IOType = "Output";
                    parameter.IsRef = false;
                }
                if (parameter.DataType != null)
                {
                    parameter.Position = parameterInfo.Position;
                    parameter.CheckedState = CheckState.Checked;
                    parameter.Argument = true;
                    // For a ref parameter named x, a clone keyed x is stored as a virtual Output
                    // and the original is renamed xREF and stored as the input. GetArgumentsList
                    // later emits xREF before x.
                    if (parameter.IsRef == true)
                    {
                        TestParameter clonedP = parameter.Clone();
                        clonedP.IOType = "Output";
                        clonedP.IsVirtual = true;
                        if (parameters.Contains(clonedP.Name) == false)
                            parameters.Add(clonedP.Name, clonedP);
                        parameter.Name = parameter.Name + "REF";
                    }
                    // The return value is an Output that is not passed as an argument.
                    // HasAttributes puts it into GetCustomProperties and CheckedParameters.
                    if (IsReturnType == true)
                    {
                        parameter.IOType = "Output";
                        parameter.Argument = false;
                        parameter.HasAttributes = true;
                        parameter.ReturnValue = true;
                    }
                    // A duplicate key keeps the first entry and still reports success.
                    if (parameters.Contains(parameter.Name) == false)
                        parameters.Add(parameter.Name, parameter);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Adds a class property's parameter only to instance methods. Returns false for static
        /// methods, for the accessor of that same property, for a name already present, or on
        /// error.
        /// </summary>
        public bool AddProperty(TestProperty testProperty)
        {
            try
            {
                if (Static == false)
                {
                    if (PropertyMethod)
                    {
                        string pName;
                        // Drops the four-character get_ or set_ prefix; for example, set_Gain
                        // gives Gain.
                        pName = Name.Substring(4, Name.Length - 4);
                        if (pName.Trim() == testProperty.Name)
                            return false;
                    }
                    if (Parameters.Contains(testProperty.Parameter.Name) == false)
                    {
                        // Stores the result of Clone() rather than the property's own Parameter
                        // object.
                        parameters.Add(testProperty.Parameter.Name, testProperty.Parameter.Clone());
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Matches by name alone, so any overload or method named like these four counts as a
        /// system method.
        /// </summary>
        private bool SystemMethod(MethodInfo methodInfo)
        {
            try
            {
                switch (methodInfo.Name)
                {
                    case "GetHashCode":
                    case "Equals":
                    case "ToString":
                    case "GetType":
                        return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Applies one QTMParameter to the entry whose key equals ArgumentName. For a ref parameter
        /// x this hits the virtual Output clone keyed x, not the xREF input. Any failure is
        /// rethrown with a prefixed message.
        /// </summary>
        private void UpdateArgumentParameters(Attribute mAttr)
        {
            try
            {
                QTMParameter qMParam = (QTMParameter)mAttr;
                foreach (TestParameter parameter in Parameters.Values)
                {
                    if (parameter.Name == qMParam.ArgumentName)
                    {
                        // Non-array parameters always get one element, whatever the attribute
                        // says.
                        if (parameter.IsArray == true)
                            parameter.NumberOfElements = qMParam.NumberOfElements;
                        else
                            parameter.NumberOfElements = 1;

                        SetParamAttributes(qMParam, parameter);
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception("UpdateArgumentParameters failed, " + exception.Message);
            }
        }

        /// <summary>
        /// Fills Value and limits only when Value is blank, repeating them once per element as
        /// comma lists. With three elements, default 0 and upper limit 10, this gives Value "0,0,0"
        /// and UpperLimit "10,10,10". With zero elements nothing is filled. The descriptive fields
        /// below are always overwritten.
        /// </summary>
        public static void SetParamAttributes(QTMParameter qParameter, TestParameter parameter)
        {
            if (parameter.Value.Trim().Length == 0)
            {
                for (int j = 0; j < parameter.NumberOfElements; j++)
                {
                    string defValue = qParameter.DefaultValue;
                    if (parameter.Type.IsEnum == true)
                    {
                        // Enum defaults are stored as their integer value. If the name does not
                        // parse, the raw default text is kept.
                        try { defValue = Convert.ToInt32(Enum.Parse(parameter.Type, qParameter.DefaultValue)).ToString(); }
                        catch { }
                    }

                    if (j == 0)
                    {
                        parameter.Value = defValue;
                        parameter.UpperLimit = qParameter.UpperLimit;
                        parameter.LowerLimit = qParameter.LowerLimit;
                    }
                    else
                    {
                        parameter.Value = parameter.Value + "," + defValue;
                        parameter.UpperLimit = parameter.UpperLimit + "," + qParameter.UpperLimit;
                        parameter.LowerLimit = parameter.LowerLimit + "," + qParameter.LowerLimit;
                    }
                }
            }
            parameter.UnitOfMeasure = qParameter.UnitOfMeasure;
            parameter.Description = qParameter.Description;
            parameter.ParentName = qParameter.ParentName;
            parameter.IsEditableInTestPlan = qParameter.IsEditableInTestPlan;

            // For enum parameters, DisplayHint and Constraints are left as they were.
            if (parameter.Type.IsEnum == false)
            {
                parameter.DisplayHint = qParameter.DisplayHint;
                parameter.Constraints = qParameter.Constraints;
            }
        }

        /// <summary>
        /// Needs Parent set. Any exception, including one from a null Parent, is swallowed, and the
        /// updates made up to that point stay in place.
        /// </summary>
        public void ApplyAttributes()
        {
            try
            {
                // Every non-accessor method of a test class starts as a selected test; a QTMTest
                // attribute below then sets both flags from IsQTMTest.
                if (Parent.IsTestClass == true && PropertyMethod == false)
                {
                    isTestMethod = true;
                    selected = true;
                }

                // Reads every non-inherited attribute; the last QTMTest seen decides IsTestMethod
                // and Selected.
                object [] mAttrList = info.GetCustomAttributes(false);
                foreach (Attribute mAttr in mAttrList)
                {
                    if (mAttr is QTMTest)
                    {
                        QTMTest qTestAttr = (QTMTest)mAttr;
                        isTestMethod = qTestAttr.IsQTMTest;
                        if (qTestAttr.IsQTMTest == true)
                            selected = true;
                        else
                            selected = false;
                    }
                    else if (mAttr is QTMParameter)
                    {
                        UpdateArgumentParameters(mAttr);
                    }
                }

                // Only entries with Position -1 are updated. Arguments get their reflected
                // position in AddParameter, so a test property sharing an argument's name leaves
                // that argument untouched.
                foreach (TestProperty tprop in Parent.Properties.Values)
                {
                    if (tprop.IsTestParameter == true && Parameters.Contains(tprop.Name))
                    {
                        TestParameter param = (TestParameter)parameters[tprop.Name];
                        if (param.Position == -1)
                        {
                            param.HasAttributes = true;
                            // An empty TestList on the property applies it to every method;
                            // otherwise this method's name must appear in the comma list. The
                            // entry is never unchecked here.
                            if (tprop.Contains(Name))
                                param.CheckedState = CheckState.Checked;
                            param.Value = tprop.Parameter.Value;
                            // The direction follows the property only if the matching accessor
                            // exists: Output needs a getter and Input needs a setter.
                            if (param.IOType != tprop.Parameter.IOType)
                            {
                                if (tprop.Parameter.IOType == "Output")
                                {
                                    if (tprop.PropertyInfo.CanRead)
                                        param.IOType = tprop.Parameter.IOType;
                                }
                                else if (tprop.Parameter.IOType == "Input")
                                {
                                    if (tprop.PropertyInfo.CanWrite)
                                        param.IOType = tprop.Parameter.IOType;
                                }
                            }
                            param.Description = tprop.Parameter.Description;
                            param.DisplayHint = tprop.Parameter.DisplayHint;
                            param.Constraints = tprop.Parameter.Constraints;
                            param.UnitOfMeasure = tprop.Parameter.UnitOfMeasure;
                            param.UpperLimit = tprop.Parameter.UpperLimit;
                            param.LowerLimit = tprop.Parameter.LowerLimit;
                            param.NumberOfElements = tprop.Parameter.NumberOfElements;
                            param.ParentName = tprop.Parameter.ParentName;
                            param.IsEditableInTestPlan = tprop.Parameter.IsEditableInTestPlan;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns argument entries keyed by name. Virtual ones, the Output clones of ref
        /// parameters, are included only when virtualAlso is true. Returns null if anything throws.
        /// </summary>
        public Hashtable GetArguments(bool virtualAlso)
        {
            try
            {
                Hashtable list = new Hashtable();
                foreach (TestParameter parameter in Parameters.Values)
                {
                    if (parameter.Argument == true && parameter.IsVirtual == false)
                    {
                        list.Add(parameter.Name, parameter);
                    }
                    else if (parameter.Argument == true)
                    {
                        if (virtualAlso == true)
                            list.Add(parameter.Name, parameter);
                    }
                }
                return list;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Orders arguments by the method's declared signature, so a ref parameter x yields xREF
        /// and then x. An out parameter is also by-ref but has no REF entry, so it yields one item.
        /// Returns null on error.
        /// </summary>
        public ArrayList GetArgumentsList()
        {
            try
            {
                Hashtable list = new Hashtable();
                foreach (TestParameter tParameter in Parameters.Values)
                {
                    if (tParameter.Argument == true)
                    {
                        list.Add(tParameter.Name, tParameter);
                    }
                }
                ArrayList argsList = new ArrayList();
                ParameterInfo[] arr = info.GetParameters();
                foreach (ParameterInfo parameter in arr)
                {
                    if (parameter.ParameterType.IsByRef == true)
                    {
                        if (list.ContainsKey(parameter.Name + "REF"))
                            argsList.Add(list[parameter.Name + "REF"]);
                        if (list.ContainsKey(parameter.Name))
                            argsList.Add(list[parameter.Name]);
                    }
                    else
                    {
                        if (list.ContainsKey(parameter.Name))
                            argsList.Add(list[parameter.Name]);
                    }
                }
                return argsList;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Returns checked non-argument entries with IOType Input, which in this class are property
        /// entries added through AddProperty.
        /// </summary>
        public Hashtable GetInputProperties()
        {
            try
            {
                Hashtable list = new Hashtable();
                foreach (TestParameter parameter in Parameters.Values)
                {
                    if (parameter.Argument == false)
                    {
                        if (parameter.CheckedState == CheckState.Checked)
                        {
                            if (parameter.IOType == "Input")
                                list.Add(parameter.Name, parameter);
                        }
                    }
                }
                return list;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// The return-value entry qualifies here as well, since AddParameter stores it checked, as
        /// Output and not as an argument.
        /// </summary>
        public Hashtable GetOutputProperties()
        {
            try
            {
                Hashtable list = new Hashtable();
                foreach (TestParameter parameter in Parameters.Values)
                {
                    if (parameter.Argument == false)
                    {
                        if (parameter.CheckedState == CheckState.Checked)
                        {
                            if (parameter.IOType == "Output")
                                list.Add(parameter.Name, parameter);
                        }
                    }
                }
                return list;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// HasAttributes is set in this class for the return value and for property entries matched
        /// in ApplyAttributes.
        /// </summary>
        public Hashtable GetCustomProperties()
        {
            try
            {
                Hashtable list = new Hashtable();
                foreach (TestParameter parameter in Parameters.Values)
                {
                    if (parameter.HasAttributes == true)
                        list.Add(parameter.Name, parameter);
                }
                return list;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Yields non-argument entries without HasAttributes, such as property entries that no test
        /// property was applied to.
        /// </summary>
        public Hashtable GetNonCustomProperties()
        {
            try
            {
                Hashtable list = new Hashtable();
                foreach (TestParameter parameter in Parameters.Values)
                {
                    if ((parameter.HasAttributes == false) && (parameter.Argument == false))
                        list.Add(parameter.Name, parameter);
                }
                return list;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Delegates to each entry's Reset. Errors stop the loop silently.
        /// </summary>
        public void Reset()
        {
            try
            {
                foreach (TestParameter parameter in Parameters.Values)
                    parameter.Reset();
            }
            catch { }
        }

        /// <summary>
        /// Delegates to each entry's Clear. Errors stop the loop silently.
        /// </summary>
        public void ClearSelections()
        {
            try
            {
                foreach (TestParameter parameter in Parameters.Values)
                    parameter.Clear();
            }
            catch { }
        }

        /// <summary>
        /// Copies only the checked state from parameters built by ParameterHandler onto entries
        /// with the same name; names not held here are ignored.
        /// </summary>
        public void CreateParameterSelections(object qParameter)
        {
            try
            {
                Hashtable newOne = Handlers.ParameterHandler.CreateParameters(qParameter);
                foreach (TestParameter parameter in newOne.Values)
                {
                    if (Parameters.Contains(parameter.Name))
                    {
                        TestParameter p = (TestParameter)Parameters[parameter.Name];
                        p.CheckedState = parameter.CheckedState;
                    }
                }
            }
            catch { }
        }

        #region Public Data
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
        public bool CanAddToTestPlan
        {
            get { return canAddToTestPlan; }
            set { canAddToTestPlan = value; }
        }
        public bool IsSetupTest
        {
            get { return isSetupTest; }
            set { isSetupTest = value; }
        }
        public bool IsTearDownTest
        {
            get { return isTearDownTest; }
            set { isTearDownTest = value; }
        }
        public Hashtable Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }
        public MethodInfo Info
        {
            get { return info; }
            set { info = value; }
        }
        public bool IsSystemMethod
        {
            get { return isSystemMethod; }
            set { isSystemMethod = value; }
        }
        public TestClass Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        public bool IsTestMethod
        {
            get { return isTestMethod; }
            set { isTestMethod = value; }
        }
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        /// <summary>
        /// Entries with HasAttributes are included even when unchecked.
        /// </summary>
        public Hashtable CheckedParameters
        {
            get
            {
                Hashtable checkedParameters = new Hashtable();
                foreach (TestParameter parameter in Parameters.Values)
                {
                    if ((parameter.CheckedState == CheckState.Checked) || (parameter.HasAttributes == true))
                        checkedParameters.Add(parameter.Name, parameter);
                }
                return checkedParameters;
            }
        }
        /// <summary>
        /// Declared arguments come first in signature order, as in GetArgumentsList. Each one is
        /// removed once emitted, so the rest, such as property entries and the return value, follow
        /// sorted by name.
        /// </summary>
        public ArrayList CheckedParametersSortedList
        {
            get
            {
                Hashtable checkedParameters = new Hashtable();
                foreach (TestParameter parameter in Parameters.Values)
                {
                    if ((parameter.CheckedState == CheckState.Checked) || (parameter.HasAttributes == true))
                        checkedParameters.Add(parameter.Name, parameter);
                }
                ArrayList list = new ArrayList();
                ParameterInfo[] arr = info.GetParameters();
                foreach (ParameterInfo parameter in arr)
                {
                    if (parameter.ParameterType.IsByRef == true)
                    {
                        if (checkedParameters.ContainsKey(parameter.Name + "REF"))
                        {
                            list.Add(checkedParameters[parameter.Name + "REF"]);
                            checkedParameters.Remove(parameter.Name + "REF");
                        }
                        if (checkedParameters.ContainsKey(parameter.Name))
                        {
                            list.Add(checkedParameters[parameter.Name]);
                            checkedParameters.Remove(parameter.Name);
                        }
                    }
                    else
                    {
                        if (checkedParameters.ContainsKey(parameter.Name))
                        {
                            list.Add(checkedParameters[parameter.Name]);
                            checkedParameters.Remove(parameter.Name);
                        }
                    }
                }
                ArrayList strList = new ArrayList();
                foreach (string pName in checkedParameters.Keys)
                {
                    strList.Add(pName);
                }
                strList.Sort();

                foreach (String pName in strList)
                {
                    list.Add(checkedParameters[pName]);
                }
                return list;
            }
        }
        public bool Static
        {
            get { return isStatic; }
            set { isStatic = value; }
        }
        public bool PropertyMethod
        {
            get { return isPropertyMethod; }
            set { isPropertyMethod = value; }
        }
        #endregion
    }
}
