using System;
using System.Diagnostics;
using System.Windows.Forms;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernel
{
    #region Public Delegates

    /// <summary>
    /// Represents the method that will handle the OnHTMLWindowMsg event.
    /// </summary>
    /// <param name="windowName">Name of the <see cref="HTMLWindow"/> to write the output to.</param>
    /// <param name="command">The <see cref="HTMLCommand"/> to execute.</param>
    /// <param name="textStr">The text to write to the <see cref="HTMLWindow"/>.</param>
    public delegate void HTMLWindowEventHandler(string windowName, HTMLCommand command,
                                                string textStr);
    /// <summary>
    /// Represents the method that will handle the OnTextOut event.
    /// </summary>
    /// <param name="windowName">Name of the <see cref="TextWindow"/> to write the output to.</param>
    /// <param name="windowText">The text to write to the <see cref="TextWindow"/>.</param>
    /// <param name="traceLevel">The <see cref="System.Diagnostics.TraceLevel"/> to execute.</param>
    public delegate void TextOutEventHandler(string windowName, string windowText,
                                             TraceLevel traceLevel);
    /// <summary>
    /// Represents the method that will handle the OnTPL2WindowMsg event.
    /// </summary>
    /// <param name="windowName">Name of the <see cref="TPL2Window"/> to write the output to.</param>
    /// <param name="command">The <see cref="Tpl2Command"/> to execute.</param>
    /// <param name="commandInfo">The <see cref="Tpl2Info"/> to use for the command.</param>
    public delegate void TPL2WindowEventHandler(string windowName, Tpl2Command command,
                                                Tpl2Info commandInfo);

    /// <summary>
    /// Represents the method that will handle the OnPrintDebug event.
    /// </summary>
    /// <param name="windowName">Name of the <see cref="TextWindow"/> to write the output to.</param>
    /// <param name="IsHeader">The <see cref="PrintMsgOptions"/> to execute.</param>
    /// <param name="Values">The values to write to the <see cref="TextWindow"/>.</param>
    public delegate void PrintDebugEventHandler(string windowName, PrintMsgOptions IsHeader,
                                                params string[] Values);

    /// <summary>
    /// Represents the method that will handle the OnClearDebugMsg event.
    /// </summary>
    /// <param name="windowName">Name of the <see cref="QTMRichEdit"/> to clear.</param>
    public delegate void ClearDebugMsgEventHandler(string windowName);
    /// <summary>
    /// Represents the method that will handle the OnClearAllDebugMsg event.
    /// </summary>
    public delegate void ClearAllDebugMsgEventHandler();

    /// <summary>
    /// Represents the method that will handle the OnSaveDebugMsg event.
    /// </summary>
    /// <param name="windowName">Name of the <see cref="TextWindow"/> to write the output to.</param>
    /// <param name="appendText">Should The text be appended to an exiting file.</param>
    public delegate void SaveDebugMsgEventHandler(string windowName, bool appendText);
    /// <summary>
    /// Represents the method that will handle the OnSaveAllDebugMsg event.
    /// </summary>
    /// <param name="appendText">Should The text be appended to an exiting file.</param>
    public delegate void SaveAllDebugMsgEventHandler(bool appendText);

    /// <summary>
    /// Represents the method that will handle the OnTestDone event.
    /// </summary>
    /// <param name="testName">The name of the Test currently being executed.</param>
    /// <param name="iResult">The <see cref="QTestResult">overall test result.</see></param>
    /// <param name="parameters">Serialized Paramenters</param>
    public delegate void TestDoneEventHandler(string testName, int iResult, object parameters);

    /// <summary>
    /// Delegate for handling the Custom Message
    /// </summary>
    /// <param name="customData">An XML string representing the Data to send</param>
    /// <param name="pluginNames">Names of plugins to call</param>
    /// <param name="pluginTypes">Specify which plugin types to call</param>
    public delegate void CustomMsgEventHandler(object customData, byte pluginTypes = 7, string pluginNames = "");
    /// <summary>
    /// Delegate for handling the Generic Messages
    /// </summary>
    /// <param name="pluginNames">Names of plugins to call</param>
    /// <param name="pluginTypes">Specify which plugin types to call</param>
    /// <param name="messageType">One of the items from the <see cref="RALNOZA.QTMInterface.KernelMessageTypes">KernelMessageTypes</see></param>
    /// <param name="data">Data to send</param>
    public delegate void GenericMsgEventHandler(string messageType, GenericTestData data = null, byte pluginTypes = 7, string pluginNames = "");
    /// <summary>
    /// Delegate for handling the Generic Messages
    /// </summary>
    /// <param name="pluginNames">Names of plugins to call</param>
    /// <param name="pluginTypes">Specify which plugin types to call</param>
    /// <param name="messageType">One of the items from the <see cref="RALNOZA.QTMInterface.KernelMessageTypes">KernelMessageTypes</see></param>
    public delegate void GenericParamMsgEventHandler(string messageType, string id = "",
                                                     string name = "", string value = "",
                                                     string units = "",
                                                     string lowerLimit = "", string upperLimit = "",
                                                     byte pluginTypes = 7,
                                                     string pluginNames = "");

    #endregion Public Delegates

    #region Public Structs

    /// <summary>
    /// Marked serializable so the whole record can pass through binary serialization as one value.
    /// Serialization walks every field, so each object placed in the fields below must itself be
    /// serializable, or serializing the struct throws a SerializationException at run time rather
    /// than failing at compile time. Being a struct, it is copied on assignment and when passed by
    /// value, so setting a field on a copy leaves the original unchanged.
    /// </summary>
    [Serializable()]
    public struct MethodData
    {
        /// <summary>
        /// Null in a default-constructed struct, for example one from new MethodData() or an array
        /// element, so code reading it must handle null as well as the empty string.
        /// </summary>
        public string AssemblyName;

        /// <summary>
        /// Null unless assigned, like AssemblyName. Nothing here checks that the value is unique or
        /// matches the test name passed to TestDoneEventHandler.
        /// </summary>
        public string TestName;

        /// <summary>
        /// Typed as object, so the compiler checks nothing about what is stored here. Any value
        /// assigned must be serializable, and a value type stored here is boxed. A
        /// default-constructed struct leaves this null, so readers must allow for null.
        /// </summary>
        public object Parameters;

        /// <summary>
        /// Same rules as Parameters: it holds any object, which must be serializable for the struct
        /// to serialize, and it is null unless assigned.
        /// </summary>
        public object Properties;
    }
    #endregion
}
