// Stand-in for the DebugMessage class of the interface assembly: the channel through which a
// test assembly sends its messages to the kernel, which forwards them to the host program.
using System;
using System.Diagnostics;
using RALNOZA.QTMInterface;

namespace RALNOZA.QTMDotNetKernelInterface
{
    public delegate void TextOutHandler(string windowName, string windowText, TraceLevel traceLevel);
    public delegate void PrintDebugHandler(string windowName, PrintMsgOptions isHeader, params string[] values);
    public delegate void DebugWindowHandler(string windowName);
    public delegate void SaveDebugMsgHandler(string windowName, bool appendText);
    public delegate void ClearAllDebugMsgHandler();
    public delegate void SaveAllDebugMsgHandler(bool appendText);
    public delegate void Tpl2WindowMsgHandler(string windowName, Tpl2Command command, Tpl2Info commandInfo);
    public delegate void HTMLWindowMsgHandler(string windowName, HTMLCommand command, string textStr);
    public delegate void GenericMsgHandler(string messageType, GenericTestData data, byte pluginTypes, string pluginNames);
    public delegate void GenericParamMsgHandler(string messageType, string id, string name, string value, string units,
                                                string lowerLimit, string upperLimit, byte pluginTypes, string pluginNames);
    public delegate void CustomMsgHandler(object customData, byte pluginTypes, string pluginNames);

    /// <summary>
    /// Each raiser fires the event of its name in the AppDomain it runs in; a raiser with no
    /// subscriber does nothing.
    /// </summary>
    public static class DebugMessage
    {
        public static event TextOutHandler OnTextOut;
        public static event PrintDebugHandler OnPrintDebug;
        public static event SaveDebugMsgHandler OnSaveDebugMsg;
        public static event DebugWindowHandler OnClearDebugMsg;
        public static event ClearAllDebugMsgHandler OnClearAllDebugMsg;
        public static event SaveAllDebugMsgHandler OnSaveAllDebugMsg;
        public static event Tpl2WindowMsgHandler OnTpl2WindowMsg;
        public static event HTMLWindowMsgHandler OnHTMLWindowMsg;
        public static event GenericMsgHandler OnGenericMsg;
        public static event GenericParamMsgHandler OnGenericParamMsg;
        public static event CustomMsgHandler OnCustomMsg;

        public static void Write(string windowName, string text)
        {
            if (OnTextOut != null) OnTextOut(windowName, text, TraceLevel.Info);
        }

        public static void PrintDebug(string windowName, PrintMsgOptions isHeader, params string[] values)
        {
            if (OnPrintDebug != null) OnPrintDebug(windowName, isHeader, values);
        }

        public static void SaveDebugMsg(string windowName, bool appendText)
        {
            if (OnSaveDebugMsg != null) OnSaveDebugMsg(windowName, appendText);
        }

        public static void ClearDebugMsg(string windowName)
        {
            if (OnClearDebugMsg != null) OnClearDebugMsg(windowName);
        }

        public static void ClearAllDebugMsg()
        {
            if (OnClearAllDebugMsg != null) OnClearAllDebugMsg();
        }

        public static void SaveAllDebugMsg(bool appendText)
        {
            if (OnSaveAllDebugMsg != null) OnSaveAllDebugMsg(appendText);
        }

        public static void Tpl2WindowMsg(string windowName, Tpl2Command command, Tpl2Info commandInfo)
        {
            if (OnTpl2WindowMsg != null) OnTpl2WindowMsg(windowName, command, commandInfo);
        }

        public static void HTMLWindowMsg(string windowName, HTMLCommand command, string textStr)
        {
            if (OnHTMLWindowMsg != null) OnHTMLWindowMsg(windowName, command, textStr);
        }

        public static void GenericMsg(string messageType, GenericTestData data, byte pluginTypes, string pluginNames)
        {
            if (OnGenericMsg != null) OnGenericMsg(messageType, data, pluginTypes, pluginNames);
        }

        public static void GenericParamMsg(string messageType, string id, string name, string value, string units,
                                           string lowerLimit, string upperLimit, byte pluginTypes, string pluginNames)
        {
            if (OnGenericParamMsg != null)
                OnGenericParamMsg(messageType, id, name, value, units, lowerLimit, upperLimit, pluginTypes, pluginNames);
        }

        public static void CustomMsg(object customData, byte pluginTypes, string pluginNames)
        {
            if (OnCustomMsg != null) OnCustomMsg(customData, pluginTypes, pluginNames);
        }
    }
}
