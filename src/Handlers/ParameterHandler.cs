/*
 * Converts test parameters between two-dimensional object arrays exchanged with callers and
 * TestParameter objects keyed by name, and turns their string values into typed method arguments
 * and back again. CreateParameters reads a grid with one row per parameter. The merge methods copy
 * its rows onto registered parameters, and CreateArguments then picks each parameter by Position
 * and converts it through SetParameterValue, GetActualValue and, for arrays,
 * SetActualValueForArrayType. In the other direction, SetOutputArguments and SetReturnValue write
 * invocation results back into Value strings, marking array elements that contain commas so
 * SplitStringArrayParameter can recover them. Nearly every method swallows exceptions and reports
 * failure as null, false, a skipped row or an unchanged value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using RALNOZA.QTMDotNetKernel.Registry;
namespace RALNOZA.QTMDotNetKernel.Handlers
{
    /// <summary>
    /// Has only static members, and the private constructor prevents instances. The merge methods
    /// change the TestParameter objects in the tables they are given, so callers see the user
    /// values on those same objects afterwards.
    /// </summary>
    public class ParameterHandler
    {
        /// <summary>
        /// IOType values are compared with exact ordinal string equality, so case and spelling must
        /// match. CreateArguments fetches only Input parameters and SetOutputArguments writes only
        /// Output ones, so any other IOType is ignored by both.
        /// </summary>
        internal const string INPUT = "Input";
        internal const string OUTPUT = "Output";
        /// <summary>
        /// DataType names matched by the switches in GetActualValue and SetActualValueForArrayType.
        /// When built by CreateParameters, DataType comes from column 8 of the grid and must match
        /// one of these strings exactly.
        /// </summary>
        internal const string DOUBLE = "Double";
        internal const string SINGLE = "Single";
        internal const string DECIMAL = "Decimal";
        internal const string STRING = "String";
        internal const string CHAR = "Char";
        internal const string BYTE = "Byte";
        internal const string SBYTE = "SByte";
        internal const string BOOLEAN = "Boolean";
        internal const string VIRTUAL_PARAM_SUFFIX = "REF";
        /// <summary>
        /// Integer parameters are tagged "Int", not "Int32"; a DataType of "Int32" matches no case,
        /// so its value converts to null.
        /// </summary>
        internal const string INTEGER = "Int";
        internal const string UINT32 = "UInt32";
        internal const string INT16 = "Int16";
        internal const string UINT16 = "UInt16";
        internal const string UINT64 = "UInt64";
        internal const string INT64 = "Int64";
        /// <summary>
        /// DataTable, Object and Nullable`1 have no case in the conversion switches, so
        /// GetActualValue returns null for them; tables instead travel through DataTableValue.
        /// </summary>
        internal const string DATATABLE = "DataTable";
        internal const string OBJECT = "Object";
        internal const string NULLABLE = "Nullable`1";
        /// <summary>
        /// Marker written around an output array element whose text contains a comma, so x,y is
        /// written as _"_x,y_"_. SplitStringArrayParameter uses it to keep that comma inside the
        /// element and then deletes every occurrence of it.
        /// </summary>
        private const string STRING_ARRAY_SEPARATOR = "_\"_";

        private ParameterHandler()
        {
        }

        /// <summary>
        /// Expects an object[,] with one row per parameter and at least ten columns: name, value,
        /// lower limit, upper limit, element count, IOType, unit, description, DataType and a
        /// checked flag. Cells 0 to 8 go through ToString, so a null cell throws. Input that is not
        /// an object[,] makes the cast throw and yields an empty table, and null input also yields
        /// an empty table.
        /// </summary>
        public static Hashtable CreateParameters(object sParams)
        {
            Hashtable hashParameters = new Hashtable();
            try
            {
                var arrayParameters = ((object[,]) (sParams));
                if (arrayParameters != null)
                {
                    for (int count = 0; (count
                                < arrayParameters.GetLength(0)); count++)
                    {
                        // A row that fails anywhere is dropped silently and the following rows are
                        // still read. Causes include a null cell, a non-numeric element count, a
                        // column 9 that is not a bool, or a name already in the table.
                        try
                        {
                            TestParameter param = new TestParameter();
                            param.Name = arrayParameters[count, 0].ToString();
                            param.Value = arrayParameters[count, 1].ToString();
                            param.LowerLimit = arrayParameters[count, 2]
                                .ToString();
                            param.UpperLimit = arrayParameters[count, 3]
                                .ToString();
                            // int.Parse uses the current culture and rejects blank text, so an
                            // empty count cell drops the whole row.
                            param.NumberOfElements = int.Parse(
                                arrayParameters[count, 4].ToString());
                            param.IOType = arrayParameters[count, 5].ToString();
                            param.UnitOfMeasure = arrayParameters[count, 6]
                                .ToString();
                            param.Description = arrayParameters[count, 7]
                                .ToString();
                            param.DataType = arrayParameters[count, 8]
                                .ToString();
                            // Column 1 is read twice. Its ToString text fills Value, and when
                            // IsDataTable is true the cell itself is cast to DataTable; a cell of
                            // any other type then throws and the row is dropped.
                            if (param.IsDataTable)
                            {
                                param.DataTableValue =
                                    ((DataTable) (arrayParameters[count, 1]));
                            }

                            // Only a true cell sets Checked; false leaves CheckedState at whatever
                            // TestParameter starts with.
                            if (((bool) (arrayParameters[count, 9])) == true)
                            {
                                param.CheckedState =
                                    System.Windows.Forms.CheckState.Checked;
                            }

                            // Hashtable.Add throws on a repeated key, so when two rows share a
                            // Name the first one wins and the later one is dropped.
                            hashParameters.Add(param.Name, param);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

            return hashParameters;
        }

        /// <summary>
        /// Builds the reverse grid, but transposed relative to the input of CreateParameters: the
        /// first index is one of 17 fields and the second is the parameter. Columns follow
        /// Hashtable enumeration order, which is not insertion order, so consumers must match
        /// parameters by the name in field 0. An empty table gives a 17 by 0 array, and an entry
        /// that is not a TestParameter makes the cast throw so the method returns null.
        /// </summary>
        public static object GetParameterObject(Hashtable parameters)
        {
            try
            {
                var arrayParameters = new object[17, parameters.Count];
                int counter = 0;
                foreach (TestParameter param in parameters.Values)
                {
                    // Field order: 0 name, 1 DataType, 2 element count, 3 value, 4 IOType, 5 upper
                    // limit, 6 lower limit (the reverse of input columns 2 and 3), 7 unit, 8
                    // description, 9 constraints, 10 display hint, 11 constant true, 12 checked,
                    // 13 nullable, 14 parent name, 15 array flag, 16 editable flag.
                    arrayParameters[0, counter] = param.Name;
                    arrayParameters[1, counter] = param.DataType;
                    arrayParameters[2, counter] = param.NumberOfElements;
                    // Field 3 holds the DataTable object itself for table parameters and the Value
                    // string for every other parameter.
                    if (param.IsDataTable)
                    {
                        arrayParameters[3, counter] = param.DataTableValue;
                    }
                    else
                    {
                        arrayParameters[3, counter] = param.Value;
                    }

                    arrayParameters[4, counter] = param.IOType;
                    arrayParameters[5, counter] = param.UpperLimit;
                    arrayParameters[6, counter] = param.LowerLimit;
                    arrayParameters[7, counter] = param.UnitOfMeasure;
                    arrayParameters[8, counter] = param.Description;
                    arrayParameters[9, counter] = param.Constraints;
                    arrayParameters[10, counter] = param.DisplayHint;
                    // Field 11 is set to true for every parameter, whatever its state.
                    arrayParameters[11, counter] = true;
                    if (param.CheckedState ==
                        System.Windows.Forms.CheckState.Checked)
                    {
                        arrayParameters[12, counter] = true;
                    }
                    else
                    {
                        arrayParameters[12, counter] = false;
                    }

                    arrayParameters[13, counter] = param.IsNullable;
                    arrayParameters[14, counter] = param.ParentName;
                    // True only for an array whose NumberOfElements is -1; an array with 3
                    // elements gives false here, as does any scalar.
                    arrayParameters[15, counter] =
                        param.IsArray && param.NumberOfElements == -1;
                    arrayParameters[16, counter] = param.IsEditableInTestPlan;
                    counter++;
                }

                return arrayParameters;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same 17-field layout as the Hashtable overload, but columns follow list order,
        /// so column n describes list element n. A null or non-TestParameter element throws and
        /// makes the result null.
        /// </summary>
        public static object GetParameterObject(ArrayList parameters)
        {
            try
            {
                var arrayParameters = new object[17, parameters.Count];
                int counter = 0;
                foreach (TestParameter param in parameters)
                {
                    arrayParameters[0, counter] = param.Name;
                    arrayParameters[1, counter] = param.DataType;
                    arrayParameters[2, counter] = param.NumberOfElements;
                    // Field 3 is first set to Value and then overwritten with DataTableValue for
                    // tables, which gives the same result as the Hashtable overload.
                    arrayParameters[3, counter] = param.Value;
                    if (param.IsDataTable)
                    {
                        arrayParameters[3, counter] = param.DataTableValue;
                    }

                    arrayParameters[4, counter] = param.IOType;
                    arrayParameters[5, counter] = param.UpperLimit;
                    arrayParameters[6, counter] = param.LowerLimit;
                    arrayParameters[7, counter] = param.UnitOfMeasure;
                    arrayParameters[8, counter] = param.Description;
                    arrayParameters[9, counter] = param.Constraints;
                    arrayParameters[10, counter] = param.DisplayHint;
                    arrayParameters[11, counter] = true;
                    if (param.CheckedState ==
                        System.Windows.Forms.CheckState.Checked)
                    {
                        arrayParameters[12, counter] = true;
                    }
                    else
                    {
                        arrayParameters[12, counter] = false;
                    }

                    arrayParameters[13, counter] = param.IsNullable;
                    arrayParameters[14, counter] = param.ParentName;
                    arrayParameters[15, counter] = param.IsArray
                                                   && param.NumberOfElements ==
                                                   -1;
                    arrayParameters[16, counter] = param.IsEditableInTestPlan;
                    counter++;
                }

                return arrayParameters;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Merges the user grid into the registered parameters and builds the positional argument
        /// array for an invocation. Only Input rows whose name is registered are merged, and their
        /// Value, NumberOfElements and DataTableValue overwrite the registered TestParameter in
        /// place. Slot n of the array is filled from the Input parameter whose Position is n, and
        /// slots with no such parameter, such as output positions, stay null. Returns null if
        /// anything outside the per-parameter conversion throws.
        /// </summary>
        public static object CreateArguments(Hashtable argumentParameters,
                                             object objParameters)
        {
            try
            {
                Hashtable hashUserParameters = CreateParameters(objParameters);
                foreach (TestParameter userParam in hashUserParameters.Values)
                {
                    if (userParam.IOType == INPUT &&
                        argumentParameters.Contains(userParam.Name))
                    {
                        TestParameter param =
                            ((TestParameter)
                                (argumentParameters[userParam.Name]));
                        param.Value = userParam.Value;
                        param.NumberOfElements =
                            userParam.NumberOfElements;
                        // DataTableValue is copied even for rows that are not tables, where
                        // CreateParameters left it at its default.
                        param.DataTableValue = userParam.DataTableValue;
                    }
                }

                // The array is sized by the count of all registered parameters, inputs and outputs
                // together, so a parameter whose Position lies outside 0 to Count-1 is never
                // placed.
                var args = new object[argumentParameters.Count];
                for (int counter = 0; (counter
                                       < argumentParameters.Count); counter++)
                {
                    // GetTestParameter scans the whole table for each slot, so building n
                    // arguments takes about n times n comparisons.
                    TestParameter param =
                        GetTestParameter(argumentParameters, counter, INPUT);
                    if (param != null)
                    {
                        // A failed conversion leaves the slot null, because SetParameterValue
                        // either receives null from GetActualValue or swallows the exception and
                        // leaves the slot untouched.
                        SetParameterValue(param, ref args[counter]);
                    }
                }

                return args;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Copies the lower and upper limits, description and unit from the user grid onto each
        /// registered Output parameter with a matching name. Values, element counts and parameters
        /// that are not outputs are left alone. Failures are swallowed, so parameters may be left
        /// partly updated if the loop had already begun.
        /// </summary>
        public static void SetOutputParameterLimits(Hashtable hashParameters,
                                                    object objParameters)
        {
            try
            {
                Hashtable hashUserParameters = CreateParameters(objParameters);
                foreach (TestParameter param in hashParameters.Values)
                {
                    if (param.IOType == OUTPUT &&
                        hashUserParameters.Contains(param.Name))
                    {
                        TestParameter userParam =
                            ((TestParameter)
                                (hashUserParameters[param.Name]));
                        param.LowerLimit = userParam.LowerLimit;
                        param.UpperLimit = userParam.UpperLimit;
                        param.Description = userParam.Description;
                        param.UnitOfMeasure = userParam.UnitOfMeasure;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For each registered property that has a row of the same name in the user grid, copies
        /// the row's value, table and element count onto the property, converts the value, and
        /// stores it in a new table keyed by property name. Unlike CreateArguments, IOType is not
        /// checked here. Properties with no matching row are left out of the result, and any
        /// exception returns null instead of a partial table.
        /// </summary>
        public static Hashtable CreateInputProperties(Hashtable inputProperties,
                                                      object objParameters)
        {
            try
            {
                Hashtable result = new Hashtable();
                Hashtable hashUserParameters = CreateParameters(objParameters);
                foreach (TestParameter param in inputProperties.Values)
                {
                    if (hashUserParameters.Contains(param.Name))
                    {
                        TestParameter userParam =
                            ((TestParameter)
                                (hashUserParameters[param.Name]));
                        param.Value = userParam.Value;
                        param.DataTableValue = userParam.DataTableValue;
                        param.NumberOfElements = userParam.NumberOfElements;
                        // Starts as an empty string because SetParameterValue leaves the ref value
                        // untouched when an array conversion throws, so such a property maps to ""
                        // rather than null. A failed scalar parse still maps to null, since
                        // GetActualValue returns null instead of throwing.
                        object value = "";
                        SetParameterValue(param, ref value);
                        // If two properties share a Name, Add throws on the second and the whole
                        // result becomes null.
                        result.Add(param.Name, value);
                    }
                }

                return result;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Works like SetOutputParameterLimits but for output properties. It copies limits,
        /// description, unit and also NumberOfElements from same-named user rows, does not check
        /// IOType, and leaves the values themselves alone.
        /// </summary>
        public static void SetOutputProperties(Hashtable outputProperties,
                                               object objParameters)
        {
            try
            {
                Hashtable hashUserParameters = CreateParameters(objParameters);
                foreach (TestParameter param in outputProperties.Values)
                {
                    if (hashUserParameters.Contains(param.Name))
                    {
                        TestParameter userParam =
                            ((TestParameter)
                                (hashUserParameters[param.Name]));
                        param.LowerLimit = userParam.LowerLimit;
                        param.UpperLimit = userParam.UpperLimit;
                        param.Description = userParam.Description;
                        param.UnitOfMeasure = userParam.UnitOfMeasure;
                        param.NumberOfElements =
                            userParam.NumberOfElements;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Linear search for the first parameter with the given Position and an exactly equal
        /// IOType. If several match, Hashtable enumeration order decides which one is returned.
        /// Returns null when nothing matches or when the table holds a value that is not a
        /// TestParameter.
        /// </summary>
        public static TestParameter GetTestParameter(Hashtable parameters,
                                                     int position,
                                                     string ioType)
        {
            try
            {
                foreach (TestParameter param in parameters.Values)
                {
                    if ((param.Position == position)
                        && (param.IOType == ioType))
                    {
                        return param;
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Converts one string to the boxed value named by param.DataType. Every parse error,
        /// including null input, overflow and bad format, is caught and gives null, except for
        /// Boolean, which falls back to false. A DataType with no case also gives null, so callers
        /// that unbox into a value type must expect null.
        /// </summary>
        private static object GetActualValue(TestParameter param,
                                             string paramValue)
        {
            object result = null;
            try
            {
                switch (param.DataType)
                {
                    case INTEGER:
                        // Enum parameters are parsed by member name or numeric text,
                        // case-sensitively, so "Red" or "2" both work. The boxed result has the
                        // enum type, not int.
                        if (param.Type.IsEnum)
                        {
                            result = Enum.Parse(param.Type, paramValue);
                        }
                        else
                        {
                            // A 0x or 0X prefix selects hexadecimal: "0x1F" gives 31, and
                            // "0xFFFFFFFF" gives -1 because HexNumber parsing reads the bits as a
                            // signed 32-bit value. A bare "0x" leaves the result null. Hex text is
                            // always boxed as int, even when IsSingle is set, because this test
                            // runs before the IsSingle branch.
                            bool isHex = paramValue.ToUpper()
                                .StartsWith("0X");
                            if (isHex == true)
                            {
                                string actual = paramValue.Remove(0, 2);
                                if (actual.Length > 0)
                                {
                                    result = int.Parse(
                                        actual
                                        , System.Globalization.NumberStyles
                                            .HexNumber);
                                }
                            }
                            else if (param.IsSingle)
                            {
                                // With IsSingle, an Int parameter becomes a 16-bit short, so
                                // "40000" overflows and gives null.
                                result = short.Parse(paramValue);
                            }
                            else
                            {
                                // Word forms map to 1 or 0 regardless of case: "Yes", "ON" and
                                // "true" give 1, while "no", "Off" and "FALSE" give 0. Any other
                                // text goes to int.Parse with the current culture.
                                if (paramValue.ToLower() == "yes"
                                    || paramValue.ToLower() == "on"
                                    || paramValue.ToLower() == "true")
                                {
                                    result = 1;
                                }
                                else if (paramValue.ToLower() == "no"
                                        || paramValue.ToLower() == "off"
                                        || paramValue.ToLower() == "false")
                                {
                                    result = 0;
                                }
                                else
                                {
                                    result = int.Parse(paramValue);
                                }
                            }
                        }

                        break;

                    // IsSingle selects a float parsed with the current culture; otherwise a double
                    // is parsed with the invariant culture. So "1.5" always gives 1.5 as a double,
                    // but as a float it can be read differently under a culture that uses a comma
                    // as its decimal mark.
                    case DOUBLE:
                        if (param.IsSingle)
                        {
                            result = float.Parse(paramValue);
                        }
                        else
                        {
                            result = double.Parse(paramValue,
                                                  CultureInfo.InvariantCulture);
                        }

                        break;

                    // This case and the remaining numeric cases use the current culture and give
                    // null on overflow, for example "256" for Byte or "-1" for UInt32.
                    case BYTE:
                        result = byte.Parse(paramValue);
                        break;

                    case UINT32:
                        result = uint.Parse(paramValue);
                        break;

                    case UINT16:
                        result = ushort.Parse(paramValue);
                        break;

                    case UINT64:
                        result = ulong.Parse(paramValue);
                        break;

                    case INT16:
                        result = short.Parse(paramValue);
                        break;

                    case INT64:
                        result = long.Parse(paramValue);
                        break;

                    case DECIMAL:
                        result = decimal.Parse(paramValue);
                        break;

                    case SINGLE:
                        result = float.Parse(paramValue);
                        break;

                    case SBYTE:
                        result = sbyte.Parse(paramValue);
                        break;

                    // The text is trimmed first, so " a " gives 'a'; an empty string or text
                    // longer than one character gives null.
                    case CHAR:
                        result = char.Parse(paramValue.Trim());
                        break;

                    // String values pass through unchanged, including null and empty text.
                    case STRING:
                        result = paramValue;
                        break;

                    // "1", "true", "yes" and "on" in any case give true. Other text goes to
                    // Convert.ToBoolean, which accepts "False" in any case; text it rejects, such
                    // as "0" or "no", throws and leaves the preset false.
                    case BOOLEAN:
                        result = false;
                        if (paramValue == "1"
                            || paramValue.ToLower() == "true"
                            || paramValue.ToLower() == "yes"
                            || paramValue.ToLower() == "on")
                        {
                            result = true;
                        }
                        else
                        {
                            result = Convert.ToBoolean(paramValue);
                        }

                        break;
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Chooses how to fill one argument slot. Tables take DataTableValue as it is; arrays, and
        /// parameters whose type name ends in "[]&amp;" (a by-reference array such as
        /// Int32[]&amp;), go through SetActualValueForArrayType; all other parameters are converted
        /// by GetActualValue. Exceptions are swallowed and leave objArgument as it was, so the
        /// value the caller passes in becomes the fallback.
        /// </summary>
        static void SetParameterValue(TestParameter param,
                                      ref object objArgument)
        {
            try
            {
                if (param.IsDataTable)
                {
                    objArgument = param.DataTableValue;
                }
                else if (!(param.IsArray || param.Type.Name.EndsWith("[]&")))
                {
                    // For nullable parameters, a null or empty Value yields a null argument
                    // without a parse attempt. For other parameters, an empty Value reaches
                    // GetActualValue, which gives null for most types and "" for String.
                    if (param.IsNullable)
                    {
                        if (!String.IsNullOrEmpty(param.Value))
                        {
                            objArgument = GetActualValue(param, param.Value);
                        }
                        else
                        {
                            objArgument = null;
                        }
                    }
                    else
                    {
                        objArgument = GetActualValue(param, param.Value);
                    }
                }
                else
                {
                    objArgument = SetActualValueForArrayType(param,
                                                             objArgument);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// States of the scanner in SplitStringArrayParameter: state1 is plain text, state2 and
        /// state3 follow the first one and two characters of an opening _"_ marker, state4 is
        /// inside a marked element, state5 and state6 are part way through the closing marker,
        /// state7 follows it, and state8 ends an element.
        /// </summary>
        enum SearchState
        {
            state1, state2, state3, state4, state5, state6, state7, state8
        }


        /// <summary>
        /// Splits a comma-separated list into strings, treating commas between a pair of _"_
        /// markers as part of the element; this reverses the encoding written by
        /// SetOutputArguments. Each element's surrounding commas are trimmed and every marker is
        /// removed. For example, _"_x,y_"_,z gives ["x,y", "z"] and "a," gives ["a", ""]. Null or
        /// empty input gives one empty string, never an empty array.
        /// </summary>
        internal static string[] SplitStringArrayParameter(string paramString)
        {
            ArrayList resultsList = new ArrayList();
            if (paramString != null && paramString.Length > 0)
            {
                bool breakFlag = false;
                bool endingWithoutEscapeSequence = true;
                string paramValue = paramString;
                SearchState state = SearchState.state1;
                // After each element, scanning restarts at index 0 of the remaining text, so i is
                // relative to paramValue rather than the original string. Only breakFlag ends the
                // loop.
                for (int i = 0; breakFlag != true; i++)
                {
                    // On the last character the machine is forced to state8, so whatever text is
                    // left becomes the final element below, unless a comma has just ended an element.
                    if (i >= paramValue.Length - 1 && state != SearchState.state8)
                    {
                        state = SearchState.state8;
                        breakFlag = true;
                    }

                    switch (state)
                    {
                        // Outside a marker, '_' may start one and ',' ends the element. The last
                        // character is never examined by this switch, because the check above ends
                        // the scan first.
                        case SearchState.state1:
                            if (paramValue[i] == '_')
                            {
                                state = SearchState.state2;
                            }
                            else if (paramValue[i] == ',')
                            {
                                state = SearchState.state8;
                            }

                            continue;

                        // A partial marker followed by a comma still ends the element; any other
                        // character drops back to plain text.
                        case SearchState.state2:
                            if (paramValue[i] == '"')
                            {
                                state = SearchState.state3;
                            }
                            else if (paramValue[i] == ',')
                            {
                                state = SearchState.state8;
                            }
                            else
                            {
                                state = SearchState.state1;
                            }

                            continue;

                        // Completing _"_ enters marked mode and clears
                        // endingWithoutEscapeSequence, so a trailing comma inside a marker that is
                        // never closed does not add an empty last element.
                        case SearchState.state3:
                            if (paramValue[i] == '_')
                            {
                                state = SearchState.state4;
                                endingWithoutEscapeSequence = false;
                            }
                            else if (paramValue[i] == ',')
                            {
                                state = SearchState.state8;
                            }
                            else
                            {
                                state = SearchState.state1;
                            }

                            continue;

                        // Inside a marker, commas are ordinary characters; only '_' can begin the
                        // closing _"_.
                        case SearchState.state4:
                            if (paramValue[i] == '_')
                            {
                                state = SearchState.state5;
                            }

                            continue;

                        // state5 and state6 check the rest of the closing _"_, and any mismatch
                        // returns to state4, so text such as _x inside the element stays part of
                        // it.
                        case SearchState.state5:
                            if (paramValue[i] == '"')
                            {
                                state = SearchState.state6;
                            }
                            else
                            {
                                state = SearchState.state4;
                            }

                            continue;

                        case SearchState.state6:
                            if (paramValue[i] == '_')
                            {
                                state = SearchState.state7;
                                // Setting this back to true lets a later trailing comma produce an
                                // empty last element again.
                                endingWithoutEscapeSequence = true;
                            }
                            else
                            {
                                state = SearchState.state4;
                            }

                            continue;

                        // After a closing marker, characters up to the next comma stay in the same
                        // element, so _"_a,b_"_c gives a,bc once the markers are removed.
                        case SearchState.state7:
                            if (paramValue[i] == ',')
                            {
                                state = SearchState.state8;
                            }

                            continue;

                        case SearchState.state8:
                            break;
                    }

                    // Reached only in state8 with no forced end pending. The text before i, which
                    // ends with the comma just read, becomes an element: for "a,b" with i = 2,
                    // "a," is trimmed to "a", and scanning resumes on "b" at i = 0 after the loop
                    // increment.
                    if (breakFlag != true)
                    {
                        if (i < paramValue.Length)
                        {
                            resultsList.Add(
                                paramValue.Substring(
                                    0, i)
                                    .Trim(',')
                                    .Replace(STRING_ARRAY_SEPARATOR, ""));
                            paramValue = paramValue.Substring(i);
                            i = -1;
                            state = SearchState.state1;
                        }
                        else
                        {
                            breakFlag = true;
                        }
                    }

                    // On a forced end, the remaining text is the last element. A trailing comma
                    // adds an extra empty element, so "a," gives ["a", ""], unless a marker was
                    // opened and never closed; in that case the text is kept whole with its
                    // markers removed.
                    if (breakFlag == true)
                    {
                        if (paramValue.Length == 0)
                        {
                            resultsList.Add("");
                        }
                        else if (paramValue.EndsWith(",")
                                && endingWithoutEscapeSequence
                                != false)
                        {
                            resultsList.Add(
                                paramValue
                                    .Trim(',')
                                    .Replace(STRING_ARRAY_SEPARATOR, ""));
                            resultsList.Add("");
                        }
                        else
                        {
                            resultsList.Add(
                                paramValue.Replace(
                                    STRING_ARRAY_SEPARATOR, ""));
                        }
                    }
                }
            }

            // Null or empty input produces one empty element, so callers always receive at least
            // one string.
            if (resultsList.Count == 0)
            {
                resultsList.Add("");
            }

            string[] results = new string[resultsList.Count];
            for (int index = 0; index < resultsList.Count; index++)
            {
                results[index] = resultsList[index].ToString();
            }

            return results;
        }

        /// <summary>
        /// Builds a typed array from the comma-separated Value, with one element per piece rather
        /// than per NumberOfElements, so "1,2,3" with DataType Int gives int[] {1, 2, 3}. Each
        /// piece is converted by GetActualValue and then unboxed. A piece that converts to null
        /// makes the unboxing throw, and so does a null Value; SetParameterValue catches either and
        /// leaves the argument unchanged. A DataType with no case returns objArgument exactly as
        /// passed in.
        /// </summary>
        private static object SetActualValueForArrayType(TestParameter param,
                                                         object objArgument)
        {
            string[] paramValues;
            if (param.DataType != STRING)
            {
                // Types other than String split on every comma, so no element of theirs can
                // contain one; String uses SplitStringArrayParameter to honour the _"_ markers. An
                // empty Value yields one empty piece rather than zero, so a String array becomes
                // {""} and numeric types fail to convert.
                paramValues = param.Value.Split(',');
            }
            else
            {
                paramValues = SplitStringArrayParameter(param.Value);
            }

            int numberOfValues = paramValues.Length;
            switch (param.DataType)
            {
                case INTEGER:
                    // IsSingle narrows Int arrays to short[] here, and Double arrays to float[]
                    // below, matching GetActualValue, which boxes short and float in those cases.
                    // The unboxing casts need the boxed type to match.
                    if (param.IsSingle)
                    {
                        var convertedArray = new short[numberOfValues];
                        for (int counter = 0; (counter
                                               < numberOfValues);
                             counter++)
                        {
                            convertedArray[counter] =
                                ((short)
                                    (GetActualValue(param,
                                                    paramValues[counter])));
                        }

                        objArgument = convertedArray;
                    }
                    else
                    {
                        var convertedArray = new int[numberOfValues];
                        for (int counter = 0; (counter
                                               < numberOfValues);
                             counter++)
                        {
                            convertedArray[counter] =
                                ((int)
                                    (GetActualValue(param,
                                                    paramValues[counter])));
                        }

                        objArgument = convertedArray;
                    }

                    break;

                case DOUBLE:
                    if (param.IsSingle)
                    {
                        var convertedArray = new float[numberOfValues];
                        for (int counter = 0; (counter
                                               < numberOfValues);
                             counter++)
                        {
                            convertedArray[counter] =
                                ((float)
                                    (GetActualValue(param,
                                                    paramValues[counter])));
                        }

                        objArgument = convertedArray;
                    }
                    else
                    {
                        var convertedArray = new double[numberOfValues];
                        for (int counter = 0; (counter
                                               < numberOfValues);
                             counter++)
                        {
                            convertedArray[counter] =
                                ((double)
                                    (GetActualValue(param,
                                                    paramValues[counter])));
                        }

                        objArgument = convertedArray;
                    }

                    break;

                case BOOLEAN:
                    var booleanArray = new bool[numberOfValues];
                    for (int counter = 0; (counter
                                           < numberOfValues); counter++)
                    {
                        // Boolean pieces that cannot be read become false rather than an error,
                        // because GetActualValue never returns null for Boolean.
                        booleanArray[counter] =
                            ((bool)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = booleanArray;
                    break;

                case BYTE:
                    var byteArray = new byte[numberOfValues];
                    for (int counter = 0; (counter
                                           < numberOfValues); counter++)
                    {
                        byteArray[counter] =
                            ((byte)
                                (GetActualValue(param, paramValues[counter])));
                    }

                    objArgument = byteArray;
                    break;

                case STRING:
                    var stringArray = new string[numberOfValues];
                    for (int counter = 0;
                         (counter < numberOfValues); counter++)
                    {
                        // Casting a null result to string is legal, so this case cannot throw
                        // during unboxing.
                        stringArray[counter] =
                            ((string)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = stringArray;
                    break;

                case UINT32:
                    var uint32Array = new uint[numberOfValues];
                    for (int counter = 0; (counter
                                           < numberOfValues); counter++)
                    {
                        uint32Array[counter] =
                            ((uint)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = uint32Array;
                    break;

                case UINT16:
                    var uint16Array = new ushort[numberOfValues];
                    for (int counter = 0; (counter
                                           < numberOfValues); counter++)
                    {
                        uint16Array[counter] =
                            ((ushort)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = uint16Array;
                    break;

                case UINT64:
                    var uint64Array = new ulong[numberOfValues];
                    for (int counter = 0; (counter
                                           < numberOfValues); counter++)
                    {
                        uint64Array[counter] =
                            ((ulong)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = uint64Array;
                    break;

                case INT16:
                    var int16Array = new short[numberOfValues];
                    for (int counter = 0; (counter
                                           < numberOfValues); counter++)
                    {
                        int16Array[counter] =
                            ((short)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = int16Array;
                    break;

                case INT64:
                    var int64Array = new long[numberOfValues];
                    for (int counter = 0; (counter
                                           < numberOfValues); counter++)
                    {
                        int64Array[counter] =
                            ((long)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = int64Array;
                    break;

                case DECIMAL:
                    var decimalArray = new decimal[numberOfValues];
                    for (int counter = 0; (counter
                                           < numberOfValues); counter++)
                    {
                        decimalArray[counter] =
                            ((decimal)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = decimalArray;
                    break;

                case SINGLE:
                    var singleArray = new float[numberOfValues];
                    for (int counter = 0; (counter
                                           < numberOfValues); counter++)
                    {
                        singleArray[counter] =
                            ((float)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = singleArray;
                    break;

                case SBYTE:
                    var sbyteArray = new sbyte[numberOfValues];
                    for (int counter = 0;
                         (counter < numberOfValues); counter++)
                    {
                        sbyteArray[counter] =
                            ((sbyte)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = sbyteArray;
                    break;

                case CHAR:
                    var charArray = new char[numberOfValues];
                    for (int counter = 0; (counter
                                           < numberOfValues); counter++)
                    {
                        charArray[counter] =
                            ((char)
                                (GetActualValue(param,
                                                paramValues[counter])));
                    }

                    objArgument = charArray;
                    break;
            }

            return objArgument;
        }

        /// <summary>
        /// Writes an array result into param as comma-joined text and sets NumberOfElements to its
        /// length, so {1, 2, 3} gives "1,2,3". Unlike SetOutputArguments it adds no _"_ markers, so
        /// elements containing commas cannot be split apart again. An element whose ToString
        /// throws, such as null, is skipped. A null array leaves param unchanged, and an empty
        /// array sets the count to 0 but keeps the old Value.
        /// </summary>
        public static bool SetOutputProperty(TestParameter param,
                                             Array arrayOutput)
        {
            try
            {
                if (arrayOutput != null)
                {
                    param.NumberOfElements = arrayOutput.Length;
                    for (int counter = 0;
                         (counter < arrayOutput.Length); counter++)
                    {
                        try
                        {
                            if (counter == 0)
                            {
                                param.Value =
                                    arrayOutput.GetValue(counter).ToString();
                            }
                            else
                            {
                                param.Value = param.Value + "," +
                                              arrayOutput.GetValue(counter)
                                                  .ToString();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

            // Every path, success included, returns false, so callers cannot use the result to
            // detect failure.
            return false;
        }

        /// <summary>
        /// Copies invocation results back into the Output parameters. Index n of objResultArguments
        /// is matched to the Output parameter whose Position is n, the same positional scheme
        /// CreateArguments uses to fill its array, and indexes with no Output parameter are
        /// ignored. A failure at one index is swallowed and the loop goes on. The result is false
        /// only when the array itself cannot be read, for example when it is null.
        /// </summary>
        public static bool SetOutputArguments(Hashtable parameters,
                                              object[] objResultArguments)
        {
            try
            {
                for (int count = 0;
                     (count < objResultArguments.GetLength(0));
                     count++)
                {
                    try
                    {
                        TestParameter param =
                            GetTestParameter(parameters, count, OUTPUT);
                        if (param != null && param.IOType == OUTPUT)
                        {
                            if (!(param.IsArray
                                  || param.Type.Name.EndsWith("[]&")))
                            {
                                // A null result for a nullable parameter is stored as ""; for any
                                // other parameter, ToString on null throws and the parameter keeps
                                // its previous Value.
                                if (param.IsNullable
                                    && objResultArguments[count] == null)
                                {
                                    param.Value = "";
                                }
                                else
                                {
                                    param.Value =
                                        objResultArguments[count].ToString();
                                }
                            }
                            else
                            {
                                // A result that is not an Array throws on the cast, and a null one
                                // throws on Length, so the parameter is left unchanged in both
                                // cases. An empty array sets NumberOfElements to 0 and keeps the
                                // old Value.
                                var arrayOutput =
                                    ((Array)
                                        (objResultArguments[count]));
                                param.NumberOfElements = arrayOutput.Length;
                                for (int counter = 0;
                                     counter < param.NumberOfElements;
                                     counter++)
                                {
                                    try
                                    {
                                        if (counter == 0)
                                        {
                                            // Elements whose text contains a comma are wrapped in
                                            // the _"_ marker so SplitStringArrayParameter can
                                            // restore them, so {"x,y", "z"} becomes _"_x,y_"_,z.
                                            // Each later element is appended after a comma, and an
                                            // element whose ToString throws is skipped.
                                            if (arrayOutput.GetValue(counter)
                                                    .ToString()
                                                    .Contains(","))
                                            {
                                                param.Value =
                                                    STRING_ARRAY_SEPARATOR +
                                                    arrayOutput.GetValue(
                                                        counter)
                                                        .ToString() +
                                                    STRING_ARRAY_SEPARATOR;
                                            }
                                            else
                                            {
                                                param.Value =
                                                    arrayOutput.GetValue(
                                                        counter)
                                                        .ToString();
                                            }
                                        }
                                        else
                                        {
                                            if (arrayOutput.GetValue(counter)
                                                    .ToString()
                                                    .Contains(","))
                                            {
                                                param.Value =
                                                    param.Value + "," + STRING_ARRAY_SEPARATOR +
                                                    arrayOutput.GetValue(
                                                        counter)
                                                        .ToString() +
                                                    STRING_ARRAY_SEPARATOR;
                                            }
                                            else
                                            {
                                                param.Value =
                                                    param.Value + "," +
                                                    arrayOutput.GetValue(
                                                        counter)
                                                        .ToString();
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // True as soon as the loop finishes, even if some parameters could not be set.
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Writes the return value to the parameter that holds it. A null return value throws and
        /// gives false.
        /// </summary>
        public static bool SetReturnValue(Hashtable parameters,
                                          object objReturnValue)
        {
            // Only the first parameter with ReturnValue set, in Hashtable enumeration order,
            // receives the value. If none is marked, the method returns false and nothing changes.
            try
            {
                foreach (TestParameter param in parameters.Values)
                {
                    if (param.ReturnValue)
                    {
                        param.Value = objReturnValue.ToString();
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }
    }
}
