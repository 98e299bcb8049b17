// Stand-in for the attributes of the interface assembly with which a test assembly marks its
// tests, test classes and parameters for the kernel.
using System;

namespace RALNOZA.QTMDotNetKernelInterface
{
    public enum DisplayHints
    {
        dhNone,
        GENERIC_ENUM
    }

    public enum IOTypes
    {
        Input,
        Output
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class QTMAssembly : Attribute
    {
        public bool HideTests { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class QTMTestClass : Attribute
    {
    }

    /// <summary>
    /// [QTMTest] makes a method a test unless IsQTMTest is set to false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class QTMTest : Attribute
    {
        public string Description { get; set; } = "";
        public string ErrorCode { get; set; } = "";
        public bool CanAddToTestPlan { get; set; }
        public bool IsSetupTest { get; set; }
        public bool IsTearDownTest { get; set; }
        public bool IsQTMTest { get; set; } = true;
    }

    /// <summary>
    /// On a property, or on a method naming one of its arguments by ArgumentName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true)]
    public class QTMParameter : Attribute
    {
        public string ArgumentName { get; set; } = "";
        public int NumberOfElements { get; set; } = 1;
        public IOTypes IOType { get; set; }
        public string TestList { get; set; } = "";
        public string DefaultValue { get; set; } = "";
        public string UpperLimit { get; set; } = "";
        public string LowerLimit { get; set; } = "";
        public string UnitOfMeasure { get; set; } = "";
        public string Description { get; set; } = "";
        public string ParentName { get; set; } = "";
        public bool IsEditableInTestPlan { get; set; }
        public DisplayHints DisplayHint { get; set; }
        public string Constraints { get; set; } = "";
    }
}
