// Stand-in for the GlobalVariable class of the interface assembly: the table of named values
// that the host program shares with the running tests (QTM_STOP, QSPR_STOP and the like).
using System;
using System.Collections;

namespace RALNOZA.QTMDotNetKernelInterface
{
    /// <summary>
    /// The tables are static, so each AppDomain has its own. A MarshalByRefObject, so an instance
    /// created in a test's AppDomain stores the values there.
    /// </summary>
    public class GlobalVariable : MarshalByRefObject
    {
        public static Hashtable gVariables = new Hashtable();
        public static Hashtable gVariablesForSn = new Hashtable();
        public static Hashtable gVariableObject = new Hashtable();

        public static void SetGlobalVariable(string name, string value)
        {
            gVariables[name] = value;
        }

        /// <summary>
        /// Copies the given tables into the statics of the AppDomain this instance lives in.
        /// </summary>
        public void valueSetup(Hashtable variables, Hashtable variablesForSn, Hashtable variableObject)
        {
            gVariables = variables;
            gVariablesForSn = variablesForSn;
            gVariableObject = variableObject;
        }
    }
}
