/*
 * Hosts a test kernel that loads .NET test assemblies, lists their test and utility methods, runs
 * a chosen method by reflection on a thread pool thread, and reports the outcome through events.
 * An assembly loaded exclusively gets its own application domain, whose friendly name is the
 * assemblyName string; that domain is kept in domainList and found again by that name, while other
 * assemblies are built in the calling domain. The default domain's instance owns the registry and
 * the domain list. Instances created in test domains hold defaultKernelObject, so loads, unloads,
 * results and debug messages are relayed back to the default-domain instance. Debug output from
 * test code arrives through static DebugMessage events that the constructor subscribes to, and
 * each forwarding method raises its own event before passing the call on.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using RALNOZA.QTMDotNetKernel.Dialogs;
using RALNOZA.QTMDotNetKernel.Handlers;
using RALNOZA.QTMDotNetKernel.Registry;
using RALNOZA.QTMDotNetKernelInterface;


namespace RALNOZA.QTMDotNetKernel
{
    //************************ DotNetKernel class declare *****************

	[Serializable]
	public class DotNetKernel : MarshalByRefObject
	{
        #region EventDeclare
        /// <summary>
        /// Raised with the descriptive test name, a result code and either the output parameter
        /// object or the exception. The code is 1 for pass, 0 for fail, -1 when the fail pattern is
        /// unusable, and 2 when the run threw.
        /// </summary>
        public event TestDoneEventHandler OnTestDone;
        public event TextOutEventHandler OnTextOut;
        public event PrintDebugEventHandler OnPrintDebug;
        public event ClearDebugMsgEventHandler OnClearDebugMsg;
        public event SaveDebugMsgEventHandler OnSaveDebugMsg;
        public event ClearAllDebugMsgEventHandler OnClearAllDebugMsg;
        public event SaveAllDebugMsgEventHandler OnSaveAllDebugMsg;
        public event TPL2WindowEventHandler OnTPL2WindowMsg;
        public event HTMLWindowEventHandler OnHTMLWindowMsg;

        // Uniform design using one delegate function to sent messages to all report/plugins
        public event GenericMsgEventHandler OnGenericMsg;
        public event GenericParamMsgEventHandler OnGenericParamMsg;
        public event CustomMsgEventHandler OnCustomMsg;
        #endregion

        #region Constant
        /// <summary>
        /// Joins a class's full name to a method name, both when listing tests and when building
        /// parameter keys. The run and lookup code split names on this same '.' character.
        /// </summary>
        internal const char CLASS_SEP = '.';

        /*Expected Result */
        internal const int iPassed = 1;	                /* This value defines if a test returned value in a */
        internal const int iFailed = 0;	                /*	case where the test is expected to pass */
        internal const int iException = -1;	            /*	Any Value that is not 1 or 0 will act as an exception    */
        internal const string FALSE = "FALSE";
        /// <summary>
        /// Separates the test-method list from the utility-method list in the string built by
        /// GetTestList.
        /// </summary>
        public const char TEST_SEP = '¦'; //2 sides rectangle
        #endregion

        #region Variable
        /// <summary>
        /// Maps assembly names to loaded TestAssembly objects. Run, description and parameter
        /// lookups all read from it, so an assembly must be present here before it can be run.
        /// </summary>
        public TestRegistry registry = new TestRegistry();
        /// <summary>
        /// Holds the AppDomain of each exclusively loaded assembly. getDomainChange matches entries
        /// by FriendlyName, so each domain's friendly name must equal its assembly name.
        /// </summary>
        public ArrayList domainList = new ArrayList();
        public DotNetKernel defaultKernelObject;            // mainly to get the domain list/registry when in different domains

        /// <summary>
        /// Static fields are kept per application domain, so this counts kernel instances in the
        /// current domain and lets only the first one subscribe to DebugMessage. If every instance
        /// subscribed, each message would be relayed once per instance.
        /// </summary>
        public static int initializationCount = 0;

        #endregion Variable

        #region Constructor and Destructor

        /// <summary>
        /// Called when a new .NET process is created by DotNetKernelUI or a new domain is created.
        /// </summary>
        public DotNetKernel()
        {
            // Only the first instance in this domain subscribes. RunTest creates a new instance in
            // a test domain on every run, and each later one skips this block.
            if (initializationCount == 0)
            {
                // OnPrintDebug: subscribe to the event (delegate)  
                DebugMessage.OnTextOut += TextOut;
                DebugMessage.OnPrintDebug += PrintDebug;
                DebugMessage.OnSaveDebugMsg += SaveDebugMsg;
                DebugMessage.OnClearDebugMsg += ClearDebugMsg;

                DebugMessage.OnClearAllDebugMsg += ClearAllDebugMsg;
                DebugMessage.OnSaveAllDebugMsg += SaveAllDebugMsg;
                DebugMessage.OnTpl2WindowMsg += TPL2WindowMessage;

                DebugMessage.OnHTMLWindowMsg += HTMLWindowMessage;

                // Uniform Communication design
                DebugMessage.OnGenericMsg += GenericMessage;
                DebugMessage.OnGenericParamMsg += GenericParamMessage;
                DebugMessage.OnCustomMsg += CustomMessage;
            }
            initializationCount++;
        }

        #endregion Constructor and Destructor

        #region public methods
        /// <summary>
        /// Loads an assembly, fills listOfTests with its method names and hideTests with the
        /// assembly's flag, and returns whatever the registry's Add returns. Load errors are shown
        /// in a message box and give false, leaving the ref arguments untouched if the load itself
        /// failed.
        /// </summary>
        public bool LoadTestDLL(string assemblyName, ref string listOfTests, bool isExclusive, ref bool hideTests)
        {

            // The process's default domain owns the registry and the domain
            // list. Calls made in any other domain are forwarded to defaultKernelObject, so it
            // must be set before this runs there.
            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                return defaultKernelObject.LoadTestDLL(assemblyName, ref listOfTests, isExclusive, ref hideTests);
            }

            try
            {
                TestAssembly testAssembly;
                
                // Exclusive loading creates the TestAssembly inside a dedicated domain, reusing
                // one with this name if it exists, so the assembly can later be unloaded with that
                // domain. Otherwise it is built in this default domain.
                if (isExclusive)
                {
                    testAssembly = loadTestAssembly(assemblyName);
                    DebugMessage.Write("Temp", "Exclusively Loading Assembly: " + assemblyName);
                }
                else
                {
                    testAssembly = new TestAssembly(assemblyName);
                    DebugMessage.Write("Temp", "Loading Assembly: " + assemblyName);
                }
                
                // Example: class NS.Calc with test Add and utility Reset gives
                // "NS.Calc.Add,¦NS.Calc.Reset,", and each name keeps a trailing comma.
                listOfTests = GetTestList(testAssembly);
                hideTests = testAssembly.HideTests;
                
                // Runs after the list is built, so a false result from Add still leaves
                // listOfTests and hideTests filled.
                return registry.Add(testAssembly);
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Collects each loader exception's message, one per line, because the detail of
                // each type that failed to load is held in LoaderExceptions rather than in the
                // outer message.
                string exLoaderMessage = "";
                foreach (Exception exl in ex.LoaderExceptions)
                {
                    if (exLoaderMessage.Length > 0) exLoaderMessage += "\n";
                    exLoaderMessage += exl.Message;
                }
                MessageBox.Show(ex.Message + "\n" + exLoaderMessage, "QSPR Message Center - Assembly Load Failed");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "QSPR Message Center - Assembly Load Failed");
            }
            return false;
        }

        /// <summary>
        /// Walks every class and method of the assembly, skipping system methods. Names flagged as
        /// tests go before TEST_SEP and all others after it. An exception during the walk is
        /// swallowed, and whatever was gathered so far is returned.
        /// </summary>
        private String GetTestList(TestAssembly testAssembly)
        {
            String testList = "";
            String utilList = "";
            try
            {
                foreach (TestClass testClass in testAssembly.Classes.Values)
                {
                    foreach (TestMethod testMethod in testClass.Methods.Values)
                    {
                        if (!testMethod.IsSystemMethod)
                        {
                            if (testMethod.IsTestMethod)
                            {
                                testList += testClass.FullName + CLASS_SEP + testMethod.Name + ",";
                            }
                            else
                            {
                                utilList += testClass.FullName + CLASS_SEP + testMethod.Name + ",";
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return testList + TEST_SEP + utilList;
        }

        /// <summary>
        /// Non-exclusive assemblies are only dropped from the registry. For exclusive ones, the
        /// domain is removed from domainList before AppDomain.Unload so no later lookup returns the
        /// unloaded domain, and then the registry entry goes. With no matching domain, the call
        /// returns false and the registry is left as is.
        /// </summary>
        public bool UnLoadTestDLL(string assemblyName, bool isExclusive)
        {
            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                return defaultKernelObject.UnLoadTestDLL(assemblyName, isExclusive);
            }

            if (!isExclusive)
            {
                DebugMessage.Write("Temp", "Unloading Assembly: " + assemblyName);
                return registry.Remove(assemblyName);
            }
            else
            {
                try
                {
                    AppDomain currentDomain = this.getDomainChange(assemblyName);

                    if (currentDomain != null)
                    {
                        DebugMessage.Write("Temp", "Unloading Exclusive Assembly: " + assemblyName);
                        this.domainList.Remove(currentDomain);
                        AppDomain.Unload(currentDomain);
                        return registry.Remove(assemblyName);
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    DebugMessage.Write("QTM Error", ex.Message);
                    return false;
                }
            }

        }

        /// <summary>
        /// Packs the request into a MethodData and queues it. The test runs later on a thread pool
        /// thread, so this returns before the test finishes and the result arrives through
        /// OnTestDone. objParameters and objProperties are stored, not written back.
        /// </summary>
        public void RunTest(string assemblyName, string testName, ref object objParameters, ref object objProperties)
        {
            MethodData mData;
            try
            {
                mData = new MethodData();
                mData.AssemblyName = assemblyName;
                mData.TestName = testName;
                mData.Parameters = objParameters;
                mData.Properties = objProperties;

                // An exclusively loaded assembly has a domain named after it, and the run must
                // happen in that domain, where initializeTestAssembly created its TestAssembly.
                AppDomain currentDomain = getDomainChange(assemblyName);

                if (currentDomain != null)
                {
                    // Creates a kernel inside the test domain. It receives the domain list and the
                    // registry for its lookups, and this instance as defaultKernelObject so it can
                    // forward results and messages back.
                    DotNetKernel remoteObject = (DotNetKernel)currentDomain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName,
                                                                              "RALNOZA.QTMDotNetKernel.DotNetKernel");
                    remoteObject.defaultKernelObject = this;
                    remoteObject.domainList = domainList;
                    remoteObject.registry = registry;

                    // Copies this domain's global variables into the test domain before the run
                    // starts, since static values are held separately in each domain.
                    setupGlobalVar(currentDomain);

                    remoteObject.startThreadPool(mData);
                }
                else
                {
                    startThreadPool(mData);
                }

            }
            catch (Exception ex)
            {
                DebugMessage.Write("QTM Error", ex.Message);
                // Result code 2 marks a test that could not be run; the exception is sent in place
                // of the parameters.
                TestDone(new PropertyHandler(objProperties).DescriptiveName, 2, ex);
            }

        }

        /// <summary>
        /// Thread pool callback doing the actual run: it resolves the class and method, prepares
        /// the instance and inputs, invokes the method, collects outputs, grades the return value
        /// and raises TestDone. Any exception, including one from the test method itself, ends in
        /// TestDone with result 2.
        /// </summary>
        private void RunDotNetTest(object stateObject)
        {
            MethodData mData = (MethodData)stateObject;
            PropertyHandler pHandler = new PropertyHandler(mData.Properties);

            try
            {
                // find the method to run 
                string[] strAry = mData.TestName.Split('.');
                string className;

                // Splits at the last '.'. For "NS.Calc.Add" the method is "Add", and the class is
                // the first 11 - 3 - 1 = 7 characters, "NS.Calc".
                string methodName = strAry[strAry.Length - 1];
                className = mData.TestName.Substring(0, mData.TestName.Length - methodName.Length - 1);
                TestAssembly testAssembly = (TestAssembly)registry.Assemblies[mData.AssemblyName];

                TestClass testClass;
                // If looking up the class throws, the registry entry is dropped and the assembly
                // is loaded again through loadTestAssembly, then the lookup is retried once. A
                // second failure goes to the outer catch.
                try
                {
                    testClass = (TestClass)testAssembly.Classes[className];
                }
                catch (Exception)
                {
                    registry.Remove(mData.AssemblyName);
                    testAssembly = loadTestAssembly(mData.AssemblyName);
                    testClass = (TestClass)testAssembly.Classes[className];
                }

                TestMethod testMethod = (TestMethod)testClass.Methods[methodName];

                // Selections are cleared and rebuilt from this run's parameters, because the same
                // TestMethod object is reused across runs.
                testMethod.ClearSelections();
                testMethod.CreateParameterSelections(mData.Parameters);

                // Create class and invoke constructor
                Object targetObject = testClass.Instance;
                if (!testMethod.Static)
                {                    
                    if (targetObject == null || pHandler.CreateNewInstance)
                    {
                        // Calls the class's parameterless constructor, whether public or not.
                        targetObject = testClass.TestType.InvokeMember(null, BindingFlags.DeclaredOnly |
                                                                             BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.CreateInstance, null, null, null);
                        // save it for later
                        testClass.Instance = targetObject;
                    }
                }

                // set inputTypes
                if (!testMethod.Static)
                {
                    object[] @params;
                    // Each input property is set by name on the instance before any argument is
                    // built, so the values are in place when the test method runs.
                    Hashtable inputTypes = ParameterHandler.CreateInputProperties(testMethod.GetInputProperties(), mData.Parameters);

                    foreach (string propName in inputTypes.Keys)
                    {
                        @params = new object[] { inputTypes[propName] };
                        // The hashtable key is the property name, and the value goes through that
                        // property's setter, public or not.
                        testClass.TestType.InvokeMember(propName, BindingFlags.Public | BindingFlags.NonPublic |
                                                                  BindingFlags.Instance | BindingFlags.SetProperty, null,
                                                        targetObject, @params);
                    }
                }

                // set arguments
                object methodParameters = ParameterHandler.CreateArguments(testMethod.GetArguments(false), mData.Parameters);

                // need to maybe update output parameter constraints based on limits from QTM inputs
                // before they are filled in test method
                ParameterHandler.SetOutputParameterLimits(testMethod.Parameters, mData.Parameters);

                // InvokeMember writes ref and out results back into this same array, which is why
                // this array is later passed to SetOutputArguments.
                object[] methodParamValues = (object[])methodParameters;

                //Invoke the specified test method
                object returnValue = null;

                if (!testMethod.Static)
                {
                    returnValue = testClass.TestType.InvokeMember(methodName, BindingFlags.Public | BindingFlags.NonPublic |
                                                                               BindingFlags.InvokeMethod | BindingFlags.Instance,
                                                                  null, targetObject, methodParamValues);
                }
                else
                {
                    // Static methods are invoked with no target object.
                    returnValue = testClass.TestType.InvokeMember(methodName, BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.Static,
                                                                  null, null, methodParamValues);
                }

                // update the output arguments
                ParameterHandler.SetOutputArguments(testMethod.Parameters, methodParamValues);

                // update the return value
                ParameterHandler.SetReturnValue(testMethod.Parameters, returnValue);

                // Output properties are read from the instance after the call. A property flagged
                // as the return value takes the method's return value instead.
                if (!testMethod.Static)
                {
                    // update the output properties
                    Hashtable outputProperties = testMethod.GetOutputProperties();

                    ParameterHandler.SetOutputProperties(outputProperties, mData.Parameters);

                    foreach (TestParameter item in outputProperties.Values)
                    {
                        // Each property is read in its own try, so one failing read leaves that
                        // item unchanged and the loop goes on to the next. A null return value for
                        // a return-value property is one such failure.
                        try
                        {
                            if (item.ReturnValue)
                            {
                                item.Value = returnValue.ToString();
                            }
                            else
                            {
                                object x = testClass.TestType.InvokeMember(item.Name, BindingFlags.Public | BindingFlags.NonPublic |
                                                                                      BindingFlags.GetProperty | BindingFlags.Instance,
                                                                           null, targetObject, null);
                                // Arrays go through SetOutputProperty. A null nullable value is
                                // stored as null, while a null non-nullable value leaves the
                                // item's previous Value.
                                if (item.IsArray)
                                {
                                    ParameterHandler.SetOutputProperty(item, (Array) x);
                                }
                                else if (item.IsNullable)
                                {
                                    item.Value = (x == null ? null : x.ToString());
                                }
                                else if (x != null)
                                {
                                    item.Value = x.ToString();
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // Built after all outputs are filled, so the object sent with TestDone carries the
                // updated values.
                object returnParameters = ParameterHandler.GetParameterObject(testMethod.Parameters);

                string strReturnValue = "";
                if (returnValue != null)
                {
                    strReturnValue = returnValue.ToString();
                }
                // A null return value is graded as an empty string against the run's fail pattern.
                int result = ParseResult(strReturnValue, pHandler.FailString);
    
                TestDone(pHandler.DescriptiveName, result, returnParameters);
            }
            catch (Exception ex)
            {
                TestDone(pHandler.DescriptiveName, 2, ex);
            }
        }

        /// <summary>
        /// Only sets two global variables to "True"; nothing here interrupts the thread that runs
        /// the test.
        /// </summary>
        public void StopTest()
        {
            GlobalVariable.SetGlobalVariable("QSPR_STOP", true.ToString());
            GlobalVariable.SetGlobalVariable("QTM_STOP", true.ToString());
        }
        #endregion public methods

        #region private methods
        /// <summary>
        /// In the default domain, the assembly is built inside its own domain, reusing one already
        /// named after it, and is not added to the registry here. In any other domain, it is built
        /// locally and added to that domain's registry.
        /// </summary>
        private TestAssembly loadTestAssembly(string assemblyName)
        {
            TestAssembly testAssembly;

            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                AppDomain currentDomain = getDomainChange(assemblyName);	//check if the Assembly changed

                if (currentDomain == null)
                {
                    currentDomain = createDomain(assemblyName);
                }
                testAssembly = initializeTestAssembly(assemblyName, currentDomain);                
            }
            else
            {
                testAssembly = new TestAssembly(assemblyName);
                registry.Add(testAssembly);
            }
            
            
            return testAssembly;
            
        }

        /// <summary>
        /// Queues RunDotNetTest with mData as its state object, on the thread pool of the domain
        /// this instance lives in.
        /// </summary>
        private void startThreadPool(MethodData mData)
        {
		    ThreadPool.QueueUserWorkItem(new WaitCallback(RunDotNetTest), mData);
        }

        /// <summary>
        /// Linear search of domainList by FriendlyName. The loop leaves i equal to iCount only when
        /// nothing matched, and then the last inspected domain is replaced by null. An empty list
        /// also gives null.
        /// </summary>
        private AppDomain getDomainChange(string assemblyName)
        {
            int i = 0;
            int iCount = domainList.Count;
            string strTmpName = "";
            AppDomain currentDomain = null;
            for (i = 0; i < iCount; i++)
            {
                currentDomain = (AppDomain) domainList[i];
                strTmpName = currentDomain.FriendlyName;
                if (strTmpName == assemblyName) break;
            }
            if (i == iCount)
            {
                currentDomain = null;
            }
            return currentDomain;
        }

        private AppDomain createDomain(string assemblyName)
        {
            AppDomainSetup objAppDomainSetup = new AppDomainSetup();
            // Shadow copying makes the domain load copies of the assembly files, so the originals
            // on disk are not locked while the domain is alive.
            objAppDomainSetup.ShadowCopyFiles = "true";
            // The friendly name is the assembly name, which is what getDomainChange matches on.
            AppDomain myDomain = AppDomain.CreateDomain(assemblyName, null, objAppDomainSetup);
            domainList.Add(myDomain);
            return myDomain;
        }

        private TestAssembly initializeTestAssembly(string assemblyName, AppDomain myDomain)
        {
            TestAssembly testAssembly;
            object[] objAry = new object[] {assemblyName};

            // Constructs TestAssembly inside myDomain, with assemblyName as its one constructor
            // argument, and returns the unwrapped instance created there.
            testAssembly = (TestAssembly)myDomain.CreateInstanceAndUnwrap(Assembly.GetExecutingAssembly().FullName,
                                                                                     "RALNOZA.QTMDotNetKernel.Registry.TestAssembly",
                                                                                     false,
                                                                                     BindingFlags.Default, null,
                                                                                     objAry, null, null);
            return testAssembly;
        }

        private void setupGlobalVar(AppDomain myDomain )
        {
            // Creates a GlobalVariable inside myDomain and passes it this domain's static tables
            // through valueSetup, so the test domain starts from the same variable values.
            GlobalVariable myGlobal = (GlobalVariable)myDomain.CreateInstanceAndUnwrap(Assembly.GetAssembly(typeof(GlobalVariable)).FullName, "RALNOZA.QTMDotNetKernelInterface.GlobalVariable");
            myGlobal.valueSetup(GlobalVariable.gVariables, GlobalVariable.gVariablesForSn, GlobalVariable.gVariableObject);
        }

        /// <summary>
        /// Returns the full names of all assemblies loaded in the current domain, in GetAssemblies
        /// order.
        /// </summary>
        private string[] DebugDomain()
        {
            AppDomain myDomain = AppDomain.CurrentDomain;
            Assembly[] loadedAssemblies = myDomain.GetAssemblies();
            string[] retVal = new string[loadedAssemblies.Length];

            for (int i = 0; i < loadedAssemblies.Length; i++)
            {
                retVal[i] = loadedAssemblies[i].FullName;
            }

            return retVal;
        }

        /// <summary>
        /// 1 = Pass, 0 = Fail
        /// </summary>
        /// <param name="strResult"></param>
        /// <param name="failString"></param>
        /// <returns></returns>
        private int ParseResult(string strResult, string failString)
        {
            //Testing for possibilities that QTM is unable to recognize but caused by Regex ex. Unexpected closing paranthesis
            try
            {
                // failString is used as a regular expression: any match in the return text is a
                // fail (0), and no match is a pass (1). For failString "FAIL|ERR", "ERR_TIMEOUT"
                // fails and "OK" passes.
                Regex r = new Regex(failString);
                MatchCollection mc = r.Matches(strResult);
                if (mc.Count > 0) return iFailed;
                else return iPassed;
            }
            catch { }

            // Reached when the pattern cannot be built or matched, as with an unbalanced
            // parenthesis or a null pattern.
            return iException; //error: the result could not be recognized
        }
        #endregion

        #region ISingleProcess methods
        public void Shutdown()
        {
            //nothing to shutdown 
        }

        /// <summary>
        /// Shows the test selection dialog with the selections in listOfTestParameter already
        /// applied; the assembly is not added to the registry. Only when the user presses OK is
        /// listOfTestParameter replaced with a fresh table of selected methods and true returned.
        /// Cancel or an error gives false and leaves the table as passed in.
        /// </summary>
        public bool Options(string assemblyName, ref Hashtable listOfTestParameter, bool isExclusive)
        {
            try
            {
                TestAssembly testAssembly;
                if (isExclusive)
                {
                    AppDomain currentDomain = this.getDomainChange(assemblyName);
                    if (currentDomain == null)
                    {
                        currentDomain = this.createDomain(assemblyName);
                    }
                    testAssembly = initializeTestAssembly(assemblyName, currentDomain);
                }
                else
                {
                    testAssembly = new TestAssembly(assemblyName);
                }

                testAssembly.CreateTestSelections(listOfTestParameter);



                DotNetTestSelectionUI dlg = new DotNetTestSelectionUI(testAssembly);
                DialogResult result = dlg.ShowDialog();
                dlg.Dispose();

                if (result == DialogResult.OK)
                {
                    CreateTestParamList(testAssembly, out listOfTestParameter);
                    return true;
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                string exLoaderMessage = "";
                foreach (Exception exl in ex.LoaderExceptions)
                {
                    if (exLoaderMessage.Length > 0) exLoaderMessage += "\n";
                    exLoaderMessage += exl.Message;
                }
                MessageBox.Show(ex.Message + "\n" + exLoaderMessage, "QSPR Message Center - Assembly Load Failed");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "QSPR Message Center - Assembly Load Failed");
            }
            return false;
        }
        
        /// <summary>
        /// Splits testName at its last '.' into class and method names and looks both up in the
        /// registry. A missing entry or a name with no '.' throws, and the public callers below
        /// catch that.
        /// </summary>
        private TestMethod GetTestMethod(string assemblyName, string testName)
        {
            // find the method to run 
            string className = testName.Substring(0, testName.LastIndexOf('.'));

            TestAssembly testAssembly = (TestAssembly)registry.Assemblies[assemblyName];
            TestClass testClass = (TestClass)testAssembly.Classes[className];
            TestMethod testMethod = (TestMethod)testClass.Methods[testName.Substring(testName.LastIndexOf('.') + 1)];

            return testMethod;
        }

        /// <summary>
        /// Returns an empty string when the test cannot be found.
        /// </summary>
        public string GetTestDescription(string assemblyName, string testName)
        {
            string strDesc = "";

            try
            {
                strDesc = GetTestMethod(assemblyName, testName).Description;
            }
            catch (Exception)
            {
            }
            return strDesc;
        }

        public string GetTestErrorCode(string assemblyName, string testName)
        {
            string strCode = "";

            try
            {
                strCode = GetTestMethod(assemblyName, testName).ErrorCode;
            }
            catch (Exception)
            {
            }
            return strCode;
        }

        public struct TestCaseProperties
        {
            public bool canAddToTestPlan;
            public bool isSetupTest;
            public bool isTearDownTest;
        }

        /// <summary>
        /// Each field does its own lookup, so once a lookup throws, the fields not yet filled keep
        /// their default of false.
        /// </summary>
        public TestCaseProperties GetTestCaseProperties(string assemblyName, string testName)
        {
            TestCaseProperties retrievedStructValues = new TestCaseProperties();

            try
            {
                retrievedStructValues.canAddToTestPlan = GetTestMethod(assemblyName, testName).CanAddToTestPlan;
                retrievedStructValues.isSetupTest = GetTestMethod(assemblyName, testName).IsSetupTest;
                retrievedStructValues.isTearDownTest = GetTestMethod(assemblyName, testName).IsTearDownTest;
            }
            catch (Exception)
            {
            }

            return retrievedStructValues;
        }

        /// <summary>
        /// Rebuilds the selection table with the key "Class.Method" for each selected non-system
        /// method and, as value, the parameter object of its checked parameters. An exception stops
        /// the walk and keeps the entries added so far.
        /// </summary>
        private void CreateTestParamList(TestAssembly testAssembly, out Hashtable listOfTestParameter)
        {
            listOfTestParameter = new Hashtable();
            try
            {
                foreach (TestClass testClass in testAssembly.Classes.Values)
                {
                    foreach (TestMethod testMethod in testClass.Methods.Values)
                    {
                        if (!testMethod.IsSystemMethod)
                        {
                            if (testMethod.Selected)
                            {
                                string key = testClass.FullName + CLASS_SEP + testMethod.Name;
                                object value = ParameterHandler.GetParameterObject(testMethod.CheckedParametersSortedList);
                                listOfTestParameter.Add(key, value);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets objParameters to a three-element array holding the method's arguments, its custom
        /// properties and its other properties, each as a parameter object. A failed lookup leaves
        /// objParameters unchanged. A name with no '.' makes the Substring length negative and
        /// throws to the caller, since the split runs before the try.
        /// </summary>
        public void GetAllParamInfo(string assemblyName, string testName, ref object objParameters)
        {
            string[] strAry = testName.Split('.');
            string className;

            string methodName = strAry[strAry.Length - 1];
            className = testName.Substring(0, testName.Length - methodName.Length - 1);
            try
            {
                TestAssembly testAssembly = (TestAssembly)registry.Assemblies[assemblyName];
                TestClass testClass = (TestClass)testAssembly.Classes[className];
                TestMethod testMethod = (TestMethod)testClass.Methods[methodName];

                object args = ParameterHandler.GetParameterObject(testMethod.GetArgumentsList());
                object customParams = ParameterHandler.GetParameterObject(testMethod.GetCustomProperties());
                object nonCustomParams = ParameterHandler.GetParameterObject(testMethod.GetNonCustomProperties());

                object[] objects = new object[] {args, customParams, nonCustomParams};

                objParameters = objects;
            }
            catch
            {
            }
        }
        #endregion

        #region forwarding events
        /// <summary>
        /// Every forwarding method below works the same way. It raises this instance's event if
        /// anyone subscribed, and outside the default domain it repeats the call on
        /// defaultKernelObject so that the default domain's subscribers receive it. In the default
        /// domain, the call stops here.
        /// </summary>
        protected void TestDone(string testName, int iResult, object parameters)
        {
            if (OnTestDone != null)
            {
                OnTestDone(testName, iResult, parameters);
            }

            // Each instance that reaches this outside the default domain needs defaultKernelObject
            // set, as RunTest does; otherwise this call throws.
            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.TestDone(testName, iResult, parameters);
            }
        }

        protected void TextOut(string windowName, string windowText, TraceLevel traceLevel)
        {
            if (OnTextOut != null)
            {
                OnTextOut(windowName, windowText, traceLevel);
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.TextOut(windowName, windowText, traceLevel);
            }
        }

        protected void PrintDebug(string windowName, QTMInterface.PrintMsgOptions IsHeader, params string[] Values)
        {
            if (OnPrintDebug != null)
            {
                OnPrintDebug(windowName, IsHeader, Values);
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.PrintDebug(windowName, IsHeader, Values);
            }
        }

        protected void ClearDebugMsg(string windowName)
        {
            if (OnClearDebugMsg != null)
            {
                OnClearDebugMsg(windowName);
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.ClearDebugMsg(windowName);
            }
        }

        protected void SaveDebugMsg(string windowName, bool appendText)
        {
            if (OnSaveDebugMsg != null)
            {
                OnSaveDebugMsg(windowName, appendText);
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.SaveDebugMsg(windowName, appendText);
            }
        }

        protected void ClearAllDebugMsg()
        {
            if (OnClearAllDebugMsg != null)
            {
                OnClearAllDebugMsg();
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.ClearAllDebugMsg();
            }
        }

        protected void SaveAllDebugMsg(bool appendText)
        {
            if (OnSaveAllDebugMsg != null)
            {
                OnSaveAllDebugMsg(appendText);
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.SaveAllDebugMsg(appendText);
            }
        }

        protected void TPL2WindowMessage(string windowName, QTMInterface.Tpl2Command command, QTMInterface.Tpl2Info commandInfo)
        {
            if (OnTPL2WindowMsg != null)
            {
                OnTPL2WindowMsg(windowName, command, commandInfo);
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.TPL2WindowMessage(windowName, command, commandInfo);
            }

        }

        protected void HTMLWindowMessage(string windowName, QTMInterface.HTMLCommand command, string textStr)
        {
            if (OnHTMLWindowMsg != null)
            {
                OnHTMLWindowMsg(windowName, command, textStr);
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.HTMLWindowMessage(windowName, command, textStr);
            }
        }

        // Uniform Communication design ====================================
        protected void GenericMessage(string messageType, QTMInterface.GenericTestData data = null, byte pluginTypes = 7, string pluginNames = "")
        {
            // Default argument values apply only when a caller omits them. Whatever values arrive,
            // pluginTypes included, are passed on unchanged to subscribers and to the default
            // domain.
            if (OnGenericMsg != null)
            {
                OnGenericMsg(messageType, data, pluginTypes, pluginNames);
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.GenericMessage(messageType, data, pluginTypes, pluginNames);
            }
        }

        /// <summary>
        /// Carries one named value with units and limits as strings. All nine arguments go to
        /// subscribers and to the default domain in the same order.
        /// </summary>
        protected void GenericParamMessage(string messageType, string id = "", string name = "", string value = "", string units = "", string lowerLimit = "", string upperLimit = "", byte pluginTypes = 7, string pluginNames = "")
        {
            if (OnGenericParamMsg != null)
            {
                OnGenericParamMsg(messageType, id, name, value, units, lowerLimit, upperLimit, pluginTypes, pluginNames);
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.GenericParamMessage(messageType, id, name, value, units, lowerLimit, upperLimit, pluginTypes, pluginNames);
            }
        }

        /// <summary>
        /// When this is forwarded from another domain, customData must be able to cross the domain
        /// boundary, either serializable or marshal-by-reference, or the forwarding call throws.
        /// </summary>
        protected void CustomMessage(object customData, byte pluginTypes = 7, string pluginNames = "")
        {
            if (OnCustomMsg != null)
            {
                OnCustomMsg(customData, pluginTypes, pluginNames);
            }

            if (!AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                defaultKernelObject.CustomMessage(customData, pluginTypes, pluginNames);
            }
        }



        #endregion
    }


}
