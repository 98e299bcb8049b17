/*
 * Holds loaded test assemblies in a hashtable keyed by TestAssembly.Name. Add refuses a name
 * already present and Remove an unknown one. Each returns false in those cases or when an
 * exception occurs.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace RALNOZA.QTMDotNetKernel.Registry
{
    public class TestRegistry : MarshalByRefObject
    {
        #region Private Data
        private Hashtable assemblies = new Hashtable();
        #endregion

        public TestRegistry()
        {
        }

        #region Public Data
        public Hashtable Assemblies
        {
            get { return assemblies; }
            set { assemblies = value; }
        }
        #endregion

        /// <summary>
        /// A null assembly or null name throws inside the try and yields false.
        /// </summary>
        public bool Add(TestAssembly testAssembly)
        {
            try
            {
                if (assemblies.Contains(testAssembly.Name) == false)
                {
                    assemblies.Add(testAssembly.Name, testAssembly);
                    return true;
                }
            }
            catch { }
            return false;
        }

        public bool Remove(string assemblyName)
        {
            try
            {
                if (assemblies.Contains(assemblyName) == true)
                {
                    assemblies.Remove(assemblyName);
                    return true;
                }
            }
            catch { }
            return false;
        }
    }
}
