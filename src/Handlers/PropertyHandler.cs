/*
 * Holds four settings unpacked from an object[]: a descriptive name, a target name, a fail string
 * and a create-new-instance flag. Only CreateNewInstance can change after construction.
 */
using System;
using RALNOZA.QTMDotNetKernel.Registry;
namespace RALNOZA.QTMDotNetKernel.Handlers
{
    public class PropertyHandler
    {
        bool createNewInstance;
        string descriptiveName = "", targetName = "", failString = "False";

        /// <summary>
        /// Reads elements 0 to 3 in order and stops at the first failure, such as input that is not
        /// an object[], a short array or a null among the first three elements. Fields after that
        /// point keep their defaults of "", "", "False" and false, so a two-element array sets only
        /// the two names. No exception reaches the caller.
        /// </summary>
        public PropertyHandler(object objProperties)
        {
            try
            {
                object[] properties = ((object[]) (objProperties));
                descriptiveName = properties[0].ToString();
                targetName = properties[1].ToString();
                failString = properties[2].ToString();
                createNewInstance = Convert.ToBoolean(properties[3]);
            }
            catch
            {
            }
        }

        public string DescriptiveName
        {
            get { return descriptiveName; }
        }

        public string TargetName
        {
            get { return targetName; }
        }

        public string FailString
        {
            get { return failString; }
        }

        public bool CreateNewInstance
        {
            get { return createNewInstance; }

            set { createNewInstance = value; }
        }
    }
}
