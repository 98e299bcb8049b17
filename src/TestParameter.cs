/*
 * Describes one test parameter as strings and flags: normalised data type, direction, limits,
 * unit, constraints, display hint, position and check state. Assigning Type drives most of this.
 * It unwraps enum arrays and by-reference enums, turns enums into Int with a name=value constraint
 * list, sends nullables to HandleNullableDataTypes, and otherwise passes the reflected name to
 * DataType. The DataType setter splits [] and & suffixes into IsArray and IsRef and sets the size
 * and sign flags. Clone copies a parameter, and Reset and Clear restore the check state from
 * HasAttributes and Argument. Deriving from MarshalByRefObject means remote callers reach it
 * through a proxy.
 */
using System;
using System.Runtime.Remoting;
using System.ComponentModel;
using System.Reflection;
using RALNOZA.QTMDotNetKernelInterface;
using System.Data;
using System.Xml.Serialization;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace RALNOZA.QTMDotNetKernel
{
    namespace Registry
    {
        public class TestParameter : MarshalByRefObject
        {            
            #region Attributes
            /// <summary>
            /// Empty until set. The named constructor also copies it into the table name.
            /// </summary>
            private string name = "";
            private string pValue="";
            /// <summary>
            /// Created with the name Default and no columns. The named constructor renames it and
            /// adds a def column, and DataTableValue can replace it outright.
            /// </summary>
            private System.Data.DataTable pDataTable = new System.Data.DataTable("Default");
            private string dataType="";
            /// <summary>
            /// Direction label, Input unless a caller assigns IOType. Nothing in this class checks
            /// its value.
            /// </summary>
            private string iOType = "Input";
            private string description = "";
            private string upperLimit = "";
            private string lowerLimit = "";
            private string unitOfMeasure = "";
            /// <summary>
            /// For enum types, holds the semicolon-separated name=value pairs built by the Type
            /// setter.
            /// </summary>
            private string constraints = "";
            private QTMDotNetKernelInterface.DisplayHints displayHint;
            private int numberOfElements = 1;
            /// <summary>
            /// Stays at -1 until a caller assigns Position.
            /// </summary>
            private int position = -1;
            private string parentName = "";
            /// <summary>
            /// Together with argument, decides the check state that Reset restores.
            /// </summary>
            private bool hasAttributes = false;
            /// <summary>
            /// On its own decides the check state that Clear restores, and it also counts in Reset.
            /// </summary>
            private bool argument = false;
            private bool returnValue = false;
            /// <summary>
            /// Set by the DataType setter for Int16, UInt16 and Single, and cleared for the 64-bit
            /// names. Other names leave it as it was.
            /// </summary>
            private bool isSingle = false;
            private bool is64Bit = false;
            private bool isUnsigned = false;
            private bool isRef = false;
            private bool isVirtual = false;
            /// <summary>
            /// Holds the reflected type, or the enum itself for an enum array or a by-reference
            /// enum.
            /// </summary>
            private System.Type type;
            /// <summary>
            /// Starts as Unchecked, the zero value of CheckState, until Reset, Clear or a caller
            /// changes it.
            /// </summary>
            private System.Windows.Forms.CheckState checkedState;
            private bool isArray = false;
            /// <summary>
            /// Set by HandleNullableDataTypes when the type is a nullable whose underlying type it
            /// can name.
            /// </summary>
            private bool isNullable = false;
            private bool isEditableInTestPlan = false;
            #endregion
            #region Properties
            public string ParentName
            {
                set
                {
                    this.parentName = value;
                }
                get
                {
                    return this.parentName;
                }
            }
            public bool IsNullable
            {
                set
                {
                    this.isNullable = value;
                }
                get
                {
                    return this.isNullable;
                }
            }
            public bool ReturnValue
            {
                set
                {
                    this.returnValue = value;
                }
                get
                {
                    return this.returnValue;
                }
            }
            public string Name
            {              
                set
                {             
                    this.name=value;
                }
                get
                {                   
                    return this.name;
                }
            }
            /// <summary>
            /// Held as text whatever DataType says. Nothing here parses it or compares it with
            /// UpperLimit or LowerLimit.
            /// </summary>
            public string Value
            {
                set
                {
                    this.pValue = value;
                }
                get
                {
                    return this.pValue;
                }
            }
            public string DataType
            {
                // Normalises a CLR type name. A trailing [] sets isArray, a trailing & sets isRef,
                // and the bare element name is stored. For example, Int16[]& sets isArray, isRef
                // and isSingle and stores Int16. Flags are only switched on, never off (isSingle
                // on the 64-bit names aside), so flags from an earlier assignment survive a later
                // one.
                set {
                    switch (value)
                    {
                        case "Byte":
                            this.dataType = "Byte";
                            break;
                        case "Byte[]":
                            this.isArray = true;
                            this.dataType = "Byte";
                            break;
                        // A reflected by-reference parameter's type name ends in &, so Byte&
                        // records isRef and stores Byte.
                        case "Byte&":
                            this.isRef = true;
                            this.dataType = "Byte";
                            break;
                        case "Byte[]&":
                            this.isRef = true;
                            this.isArray = true;
                            this.dataType = "Byte";
                            break;
                        case "SByte":
                            this.dataType = "SByte";
                            break;
                        case "SByte[]":
                            this.isArray = true;
                            this.dataType = "SByte";
                            break;
                        case "SByte&":
                            this.isRef = true;
                            this.dataType = "SByte";
                            break;
                        case "SByte[]&":
                            this.isRef = true;
                            this.isArray = true;
                            this.dataType = "SByte";
                            break;
                        case "Boolean":
                            this.dataType = "Boolean";
                            break;
                        case "Boolean[]":
                            this.isArray = true;
                            this.dataType = "Boolean";
                            break;
                        case "Boolean&":
                            this.isRef = true;
                            this.dataType = "Boolean";
                            break;
                        case "Boolean[]&":
                            this.isArray = true;
                            this.isRef = true;
                            this.dataType = "Boolean";
                            break;
                        // Int16 and UInt16 set isSingle just as Single does. Byte, SByte, Boolean,
                        // Int, UInt32, Decimal, Double, String and Char leave it untouched.
                        case "Int16":
                            this.isSingle = true;
                            this.dataType = "Int16";
                            break;
                        case "Int16[]":
                            this.isArray = true;
                            this.isSingle = true;
                            this.dataType = "Int16";
                            break;
                        case "Int16&":
                            this.isSingle = true;
                            this.isRef = true;
                            this.dataType = "Int16";
                            break;
                        case "Int16[]&":
                            this.isArray = true;
                            this.isSingle = true;
                            this.isRef = true;
                            this.dataType = "Int16";
                            break;
                        // Three spellings and all Int32 suffix forms fold into Int, so DataType
                        // never holds Int32 itself. Int is also what the Type setter writes for
                        // enums.
                        case "Int":
                        case "int":
                        case "Int32":
                            this.dataType = "Int";
                            break;
                        case "Int32[]":
                            this.isArray = true;
                            this.dataType = "Int";
                            break;
                        case "Int32&":
                            this.isRef = true;
                            this.dataType = "Int";
                            break;
                        case "Int32[]&":
                            this.isArray = true;
                            this.isRef = true;
                            this.dataType = "Int";
                            break;
                        // 64-bit names force isSingle to false and set is64Bit. The UInt64 cases
                        // below also set isUnsigned.
                        case "Int64":
                            this.isSingle = false;
                            this.is64Bit = true;
                            this.dataType = "Int64";
                            break;
                        case "Int64[]":
                            this.isArray = true;
                            this.isSingle = false;
                            this.is64Bit = true;
                            this.dataType = "Int64";
                            break;
                        case "Int64&":
                            this.isSingle = false;
                            this.isRef = true;
                            this.is64Bit = true;
                            this.dataType = "Int64";
                            break;
                        case "Int64[]&":
                            this.isArray = true;
                            this.isSingle = false;
                            this.isRef = true;
                            this.is64Bit = true;
                            this.dataType = "Int64";
                            break;
                        case "UInt16":
                            this.isSingle = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt16";
                            break;
                        case "UInt16[]":
                            this.isArray = true;
                            this.isSingle = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt16";
                            break;
                        case "UInt16&":
                            this.isSingle = true;
                            this.isRef = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt16";
                            break;
                        case "UInt16[]&":
                            this.isArray = true;
                            this.isSingle = true;
                            this.isRef = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt16";
                            break;
                        // Unsigned 32-bit spellings fold into UInt32, whereas the signed ones fold
                        // into Int.
                        case "UInt":
                        case "uint":
                        case "UInt32":
                            this.isUnsigned = true;
                            this.dataType = "UInt32";
                            break;
                        case "UInt32[]":
                            this.isArray = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt32";
                            break;
                        case "UInt32&":
                            this.isRef = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt32";
                            break;
                        case "UInt32[]&":
                            this.isArray = true;
                            this.isRef = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt32";
                            break;
                        case "UInt64":
                            this.isSingle = false;
                            this.is64Bit = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt64";
                            break;
                        case "UInt64[]":
                            this.isArray = true;
                            this.isSingle = false;
                            this.is64Bit = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt64";
                            break;
                        case "UInt64&":
                            this.isSingle = false;
                            this.isRef = true;
                            this.is64Bit = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt64";
                            break;
                        case "UInt64[]&":
                            this.isArray = true;
                            this.isSingle = false;
                            this.isRef = true;
                            this.is64Bit = true;
                            this.isUnsigned = true;
                            this.dataType = "UInt64";
                            break;
                        case "Single":
                            this.isSingle = true;
                            this.dataType = "Single";
                            break;
                        case "Single[]":
                            this.isArray = true;
                            this.isSingle = true;
                            this.dataType = "Single";
                            break;
                        case "Single&":
                            this.isRef = true;
                            this.isSingle = true;
                            this.dataType = "Single";
                            break;
                        case "Single[]&":
                            this.isArray = true;
                            this.isRef = true;
                            this.isSingle = true;
                            this.dataType = "Single";
                            break;
                        case "Decimal":
                            this.dataType = "Decimal";
                            break;
                        case "Decimal[]":
                            this.isArray = true;
                            this.dataType = "Decimal";
                            break;
                        case "Decimal&":
                            this.isRef = true;
                            this.dataType = "Decimal";
                            break;
                        case "Decimal[]&":
                            this.isArray = true;
                            this.isRef = true;
                            this.dataType = "Decimal";
                            break;
                        // Lowercase double is accepted too. Single, Decimal, String and Char match
                        // only in their CLR capitalisation.
                        case "double":
                        case "Double":
                            this.dataType = "Double";
                            break;
                        case "Double[]":
                            this.isArray = true;
                            this.dataType = "Double";
                            break;
                        case "Double&":
                            this.isRef = true;
                            this.dataType = "Double";
                            break;
                        case "Double[]&":
                            this.isArray = true;
                            this.isRef = true;
                            this.dataType = "Double";
                            break;
                        case "String":
                            this.dataType = "String";
                            break;
                        case "String[]":
                            this.isArray = true;
                            this.dataType = "String";
                            break;
                        case "String&":
                            this.isRef = true;
                            this.dataType = "String";
                            break;
                        case "String[]&":
                            this.isArray = true;
                            this.isRef = true;
                            this.dataType = "String";
                            break;
                        case "Char":
                            this.dataType = "Char";
                            break;
                        case "Char[]":
                            this.isArray = true;
                            this.dataType = "Char";
                            break;
                        case "Char&":
                            this.isRef = true;
                            this.dataType = "Char";
                            break;
                        case "Char[]&":
                            this.isArray = true;
                            this.isRef = true;
                            this.dataType = "Char";
                            break;
                        // Only the bare name counts here. IsDataTable tests for exactly this
                        // stored value.
                        case "DataTable":
                            this.dataType = "DataTable";
                            break;
                        // Any other name is stored unchanged with no flags touched. For example,
                        // DateTime[] stays DateTime[] and IsArray keeps its previous value.
                        default:
                            this.dataType = value;
                            break;
                    }
                }
                get 
                {
                    return dataType;
                        
                }
            }
            public string IOType
            {
                set
                {    
                    iOType=value;
                }
                get
                {
                    return iOType;
                }
            }
            public string Description
            {
                set
                {
                    this.description = value;
                }
                get 
                {
                    return this.description;
                }
            }
            public string UpperLimit
            {
                set
                {
                    this.upperLimit = value;
                }
                get
                {
                    return this.upperLimit;
                }
            }
            public string LowerLimit
            {
                set
                {
                    this.lowerLimit = value;
                }
                get
                {
                    return this.lowerLimit;
                }
            }
            public string UnitOfMeasure
            {
                set
                {
                    this.unitOfMeasure = value;
                }
                get
                {
                    return this.unitOfMeasure;
                }
            }
            public string Constraints
            {
                set
                {
                    this.constraints = value;
                }
                get
                {
                    return this.constraints;
                }
            }
            /// <summary>
            /// The Type setter sets this to GENERIC_ENUM for enums. Otherwise it holds whatever
            /// callers assign.
            /// </summary>
            public QTMDotNetKernelInterface.DisplayHints DisplayHint
            {
                set
                {
                    this.displayHint = value;
                }
                get
                {
                    return this.displayHint;
                }
            }
            /// <summary>
            /// Starts at 1. Only callers and Clone change it.
            /// </summary>
            public int NumberOfElements
            {
                set
                {
                    this.numberOfElements = value;
                }
                get
                {
                    return this.numberOfElements;
                }
            }
            public int Position 
            {
                set
                {
                    this.position = value;
                }
                get
                {
                    return this.position;
                }
            }
            /// <summary>
            /// Reset and Clear write only Checked or Unchecked. Clone copies whatever the source
            /// holds.
            /// </summary>
            public System.Windows.Forms.CheckState CheckedState
            {
                set
                {
                    this.checkedState = value;
                }
                get
                {
                    return this.checkedState;
                }

            }
            public bool HasAttributes
            {
                set
                {
                    this.hasAttributes = value;
                }
                get
                {
                    return this.hasAttributes;
                }
            }
            public bool Argument
            {
                set
                {
                    this.argument = value;
                }
                get
                {
                    return this.argument;
                }
            }
            public bool IsSingle
            {
                set
                {
                    this.isSingle = value;
                }
                get
                {
                    return this.isSingle;
                }
            }
            public bool IsRef
            {
                set
                {
                    this.isRef = value;
                }
                get
                {
                    return this.isRef;
                }
            }
            public bool IsVirtual
            {
                set
                {
                    this.isVirtual = value;
                }
                get
                {
                    return this.isVirtual;
                }
            }
            public bool Is64Bit
            {
                set
                {
                    this.is64Bit = value;
                }
                get
                {
                    return this.is64Bit;
                }
            }
            public bool IsUnsigned
            {
                set
                {
                    this.isUnsigned = value;
                }
                get
                {
                    return this.isUnsigned;
                }
            }
            public System.Type Type
            {
                // Works in two stages. First it unwraps enum arrays and by-reference enums into
                // the enum type. Then it chooses enum, nullable or plain handling from the
                // resulting type.
                set { 
                    this.type = value;

                    // Only when the stripped element name resolves to an enum in the type's own
                    // assembly does the element replace the stored type. Mode[] thus becomes Mode
                    // with IsArray set, while Int32[] stays as given and reaches DataType below.
                    if (value.Name.EndsWith("[]&") || value.IsArray){
                        string enumStr;
                        if (value.Name.EndsWith("[]&"))
                        {
                            this.isRef = true;
                            // For example, NS.Mode[]& becomes NS.Mode, the element name the
                            // assembly lookup below expects.
                            enumStr = value.FullName.Replace("[]&", "");
                        }
                        else{
                            enumStr = value.FullName.Replace("[]", "");
                        }

                        System.Type t = value.Assembly.GetType(enumStr);
                        
                        if (t.IsEnum)
                        {
                            this.type = t;
                            // Set through the property, so both this flag and any isRef set above
                            // carry into the enum branch below.
                            this.IsArray = true;
                        }

                    }
                    // A by-reference enum, such as "ref Mode", is stored as the enum itself with
                    // IsRef set, as a by-reference enum array is above.
                    else if (value.IsByRef && value.GetElementType().IsEnum)
                    {
                        this.isRef = true;
                        this.type = value.GetElementType();
                    }

                    // For enum Mode { Off, On = 5 } this yields Constraints Off=0;On=5,
                    // DisplayHint GENERIC_ENUM and DataType Int. GetValues and GetNames list
                    // members in the same order, so index j pairs each name with its value.
                    if (this.type.IsEnum)
                    {
                        System.Array enumValues = System.Enum.GetValues(this.type);
                        string[] enumNames = System.Enum.GetNames(this.type);
                        int[] intValues = new int[enumValues.Length];
                        int i;
                        for (i = 0; i < enumValues.Length; i++)
                        {
                            // Converted, not unboxed, so an enum over byte, short or long reads too.
                            intValues[i] = System.Convert.ToInt32(enumValues.GetValue(i));
                        }
                        // Joins name=value pairs with semicolons and puts no separator before the
                        // first pair.
                        string temp = "";
                        for (int j = 0; j < enumNames.Length; j++)
                        {
                            if (j == 0)
                            {
                                temp = enumNames[j] + "=" + intValues[j];
                            }
                            else
                            {
                                temp = temp + ";" + enumNames[j] + "=" + intValues[j];
                            }

                        }
                        this.DisplayHint = DisplayHints.GENERIC_ENUM;
                        this.Constraints = temp;
                        // Enums are edited as integers, with Constraints listing the allowed names
                        // and values.
                        this.DataType = "Int";
                    }
                    else if (this.type.IsGenericType && this.type.GetGenericTypeDefinition() == typeof(Nullable<>) || this.type.FullName.Contains("System.Nullable"))
                    {
                        // An array of nullables, such as int?[], is still an array.
                        if (this.type.IsArray || this.type.Name.EndsWith("[]&"))
                            this.IsArray = true;
                        // Reached for a Nullable<T>, or for any type whose full name mentions
                        // System.Nullable, which takes in arrays and by-reference forms of
                        // nullables.
                        HandleNullableDataTypes();
                    }
                    else
                    {
                        // Here this.type still equals value, since no unwrapping applied. Int32&
                        // sets IsRef and stores Int, and Double[] sets IsArray and stores Double.
                        this.DataType = value.Name;
                    }
                
                }
                
                get
                {
                    return this.type;
                }}
            /// <summary>
            /// Reads the underlying type through Nullable&lt;T&gt;'s Value property, so int? gives
            /// Int32, which DataType stores as Int. For int?[] there is no Value property:
            /// GetProperty returns null, the dereference throws, and the catch falls back to
            /// matching names inside FullName.
            /// </summary>
            private void HandleNullableDataTypes()
            {
                try
                {

                    PropertyInfo pi = type.GetProperty("Value");
                    this.DataType = pi.PropertyType.Name;
                    this.IsNullable = true;

                }
                catch
                {
                    // Checks run in order, so System.Int32, Int16 and Int64 are tested before the
                    // broader System.Int, which would match all of them. For example, int?[] has a
                    // full name containing System.Int32 and ends as Int with IsNullable set.
                    if (this.type.FullName.Contains("System.Nullable"))
                    {
                        this.IsNullable = true;
                        if (this.type.FullName.Contains("System.Double"))
                        {
                            this.DataType = "Double";
                        }
                        else if (this.type.FullName.Contains("System.Int32"))
                        {
                            this.DataType = "Int";
                        }
                        else if (this.type.FullName.Contains("System.Int16"))
                        {
                            this.DataType = "Int16";
                        }
                        else if (this.type.FullName.Contains("System.Int64"))
                        {
                            this.DataType = "Int64";
                        }
                        else if (this.type.FullName.Contains("System.Int"))
                        {
                            this.DataType = "Int";
                        }
                        else if (this.type.FullName.Contains("System.UInt32"))
                        {
                            this.DataType = "UInt32";
                        }
                        else if (this.type.FullName.Contains("System.UInt16"))
                        {
                            this.DataType = "UInt16";
                        }
                        else if (this.type.FullName.Contains("System.UInt64"))
                        {
                            this.DataType = "UInt64";
                        }
                        else if (this.type.FullName.Contains("System.Single"))
                        {
                            this.DataType = "Single";
                        }
                        else
                            if (this.type.FullName.Contains("System.Boolean"))
                            {
                                this.DataType = "Boolean";
                            }
                            else if (this.type.FullName.Contains("System.Decimal"))
                            {
                                this.DataType = "Decimal";
                            }
                            else if (this.type.FullName.Contains("System.Long"))
                            {
                                this.DataType = "Long";
                            }
                            else if (this.type.FullName.Contains("System.Char"))
                            {
                                this.DataType = "Char";
                            }
                            else if (this.type.FullName.Contains("System.Byte"))
                            {
                                this.DataType = "Byte";
                            }
                            else if (this.type.FullName.Contains("System.SByte"))
                            {
                                this.DataType = "SByte";
                            }
                            else
                            {
                                // An unmatched nullable is marked not nullable. It stores
                                // System.String, which the DataType default case keeps exactly as
                                // written.
                                this.IsNullable = false;
                                this.DataType = "System.String";
                            }
                    }
                }
            }
            /// <summary>
            /// Set by DataType for [] names and by the Type setter for enum and nullable arrays.
            /// Nothing here clears it except an explicit false.
            /// </summary>
            public bool IsArray
            {
                set
                {
                    this.isArray = value;
                }
                get
                {
                    return this.isArray;
                }
            }
            /// <summary>
            /// A name such as DataTable[] falls into the DataType default case and does not count.
            /// </summary>
            public bool IsDataTable
            {
                get
                {
                    return this.DataType == "DataTable";
                }
            }
            public System.Data.DataTable DataTableValue
            {
                set
                {
                    this.pDataTable = value;
                }
                get
                {
                    return this.pDataTable;
                }
            }
            public bool IsEditableInTestPlan
            {
                set
                {
                    this.isEditableInTestPlan = value;
                }
                get
                {
                    return this.isEditableInTestPlan;
                }
            }
            #endregion
            #region Methods
            public TestParameter()
            {

            }
            /// <summary>
            /// Renames the default table to the parameter name. The def column it adds gets true in
            /// each new row unless a value is given.
            /// </summary>
            public TestParameter(string name)
            {
                this.name = name;

                if (this.pDataTable!=null)
                {
                    this.pDataTable.TableName = name;
                    DataColumn c = new DataColumn("def");
                    c.DefaultValue = true;
                    this.pDataTable.Columns.Add(c);
                }
               
            }
            /// <summary>
            /// Builds a fresh parameter under the same name and copies each setting onto it.
            /// </summary>
            public TestParameter Clone()
            {
                // The table this constructor builds is discarded when DataTableValue is assigned
                // below.
                TestParameter Tp = new TestParameter(this.Name);
                Tp.Value = this.Value;
                // Shares the source's table rather than copying it, so rows added through either
                // parameter appear in both.
                Tp.DataTableValue = this.DataTableValue;
                Tp.Constraints = this.Constraints;
                // For an enum, the Type assignment below re-derives these two from the type
                // anyway.
                Tp.DisplayHint = this.DisplayHint;
                // Setting Type re-derives DataType, DisplayHint, Constraints and flags; a parameter
                // without a Type, as CreateParameters builds, copies its DataType instead. The flag
                // assignments after this line overwrite whatever the setters derived, so the
                // source's flags win.
                if (this.Type != null)
                    Tp.Type = this.Type;
                else
                    Tp.DataType = this.DataType;
                Tp.Description = this.Description;
                Tp.IOType = this.IOType;
                Tp.LowerLimit = this.LowerLimit;
                Tp.NumberOfElements = this.NumberOfElements;
                Tp.Position = this.Position;
                Tp.UnitOfMeasure = this.UnitOfMeasure;
                Tp.UpperLimit = this.UpperLimit;
                Tp.HasAttributes = this.hasAttributes;
                Tp.IsRef = this.IsRef;
                Tp.IsSingle = this.IsSingle;
                Tp.Argument = this.Argument;
                Tp.ReturnValue = this.ReturnValue;
                Tp.CheckedState = this.checkedState;
                Tp.IsVirtual = this.isVirtual;
                Tp.IsArray = this.isArray;
                Tp.IsUnsigned = this.isUnsigned;
                Tp.Is64Bit = this.is64Bit;
                Tp.IsNullable = this.IsNullable;
                Tp.ParentName = this.ParentName;
                Tp.IsEditableInTestPlan = this.IsEditableInTestPlan;
                return Tp;
            }
            /// <summary>
            /// Checked when the parameter carries attributes or is an argument, Unchecked only when
            /// it is neither.
            /// </summary>
            public void Reset()
            {
                try{
                if (!hasAttributes && !argument)
                    this.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                else
                    this.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                catch
                {}

            }
            /// <summary>
            /// Depends on argument alone, so a parameter with attributes but no argument role ends
            /// up Unchecked here, where Reset would check it.
            /// </summary>
            public void Clear()
            {
                try
                {
                
                if (!argument)
                    this.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                else  
                    this.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                catch
                { }
            }        
        }
    #endregion
    }
}
