// Stand-in for the RALNOZA.QTMInterface part of the interface assembly that the host program,
// the kernel and the test assemblies share. The real assembly is not in this repository; this
// holds only the types that the kernel passes on in its message events.
using System;

namespace RALNOZA.QTMInterface
{
    /// <summary>
    /// Tells a text window whether the values of a print debug message are a header line.
    /// </summary>
    public enum PrintMsgOptions
    {
        None,
        Header
    }

    /// <summary>
    /// What a TPL2 window is asked to do.
    /// </summary>
    public enum Tpl2Command
    {
        Clear,
        Update
    }

    /// <summary>
    /// What an HTML window is asked to do.
    /// </summary>
    public enum HTMLCommand
    {
        Clear,
        Write
    }

    /// <summary>
    /// Data of a TPL2 window command. Serializable, since it crosses AppDomains inside events.
    /// </summary>
    [Serializable]
    public class Tpl2Info
    {
    }

    /// <summary>
    /// Data of a generic message. Serializable, since it crosses AppDomains inside events.
    /// </summary>
    [Serializable]
    public class GenericTestData
    {
    }
}
