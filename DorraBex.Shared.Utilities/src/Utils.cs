using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml.XPath;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;
using DorraBex.Utilities.StringUtils;
using System.Xml.Serialization;
using DorraBex.Utilities.Logging;

namespace DorraBex.Shared.Utilities
{

    /// <summary>
    /// A utility class that provides useful methods for validation 
    /// and conversion between primitive data types 
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// check if input string is a valid date of the form DDMMYYYY
        /// </summary>
        /// <param name="input">string to be tested</param>
        /// <returns>true if input is in valid</returns>
        public static bool IsDate(string input)
        {
            DateTime newDate;
            return ConvertToDate(input, out newDate);
        }

        /// <summary>
        /// Checks if the charcters in the string are all the same, e.g. 3333333
        /// </summary>
        /// <param name="text"> The string to check</param>
        /// <returns>true if the string is made up of the same character repeated</returns>
        public static bool IsRepeatingString(string text)
        {
            if (text == null || text.Length < 2) return false;

            char first = Convert.ToChar(text.Substring(0, 1));
            for (int i = 1; i < text.Length; i++)
            {
                char next = Convert.ToChar(text.Substring(i, 1));
                if (next != first)
                    return false;

                first = next;
            }

            return true;
        }

        /// <summary>
        /// Checks a string against a regexp. (moved from FormHelpers with some mods)
        /// </summary>
        /// <param name="input">The string to check</param>
        /// <param name="pattern">The regexp to check against</param>
        /// <returns>true if the string passes the regexp check</returns>
        public static bool CheckString(string input, string pattern)
        {
            if (input != null && pattern != null)
            {
                Regex re = new Regex(pattern);
                return re.IsMatch(input);
            }
            return false;
        }

        /// <summary>
        /// converts input strings to formatted DateTime object
        /// </summary>
        /// <param name="day">day</param>
        /// <param name="month">month</param>
        /// <param name="year">year</param>
        /// <param name="date">DateTime object</param>
        /// <returns>true if date converted successfully</returns>
        public static bool ConvertToDate(string day, string month, string year, out DateTime date)
        {
            date = System.DateTime.MinValue;

            if (day.Length == 0 || month.Length == 0 || year.Length == 0)
                return false;

            try
            {
                date = new System.DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
                return true;
            }
            catch (FormatException) { } // fall through to return false
            catch (ArgumentOutOfRangeException) { } // fall through to return false

            return false;
        }

        /// <summary>
        /// Converts a date string of the form DDMMYYYY (slashes allowed) to a DateTime
        /// </summary>
        /// <param name="date">the date string</param>
        /// <param name="newDate">the converted date, or DateTime.MinValue</param>
        /// <returns>true if the date converted successfully</returns>
        public static bool ConvertToDate(string date, out DateTime newDate)
        {
            newDate = System.DateTime.MinValue;
            
            if (date != null && date.Length > 0)
            {
                //Remove the / from the string

                if (date.IndexOf("/") > 0)
                {
                    date = date.Replace("/", "");
                }

                if (StringIs.Date(date))
                {
                    return ConvertToDate(date.Substring(0, 2), date.Substring(2, 2), date.Substring(4), out newDate);
                }
            }
            return false;
        }

        public static DateTime ConvertToDate(string input)
        {
            DateTime date = DateTime.MinValue;
            ConvertToDate(input, out date);
            return date;
        }


        /// <summary>
        /// Creates a date from string with format dd/mm/yyyy
        /// </summary>
        /// <param name="strDate">Date as string</param>
        /// <returns>A datetime</returns>
        public static DateTime GetDateFromString(string strDate)
        {
            IFormatProvider culture = new CultureInfo("en-GB", true);
            try
            {
                if (strDate != "{null}" && strDate != "")
                    return DateTime.Parse(strDate, culture, DateTimeStyles.NoCurrentDateDefault);
                else
                    return DateTime.MinValue;
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Converts to int and returns 0 if the string is not a valid integer (for legacy behaviour)
        /// </summary>
        /// <param name="input">the numeric input string</param>
        /// <returns>an integer representation fo the input string</returns>
        public static int ConvertToInt(this string input)
        {
            int intVal = 0;
            ConvertToInt(input, 0, out intVal);
            return intVal;
        }


        /// <summary>
        /// Converts to int and returns a default value if the string is not a valid integer
        /// </summary>
        /// <param name="input">the numeric input string</param>
        /// <returns>an integer representation of the input string</returns>
        public static int ConvertToInt(this string input, int defaultValue)
        {
            int intVal = 0;
            ConvertToInt(input, defaultValue, out intVal);
            return intVal;
        }

        /// <summary>
        /// Converts to int and returns -1 if the string is not a valid integer
        /// </summary>
        /// <param name="input">the integer input string</param>
        /// <param name="intVal">out an integer representation of the input string</param>
        /// <returns>true if the conversion succeeded</returns>
        public static bool ConvertToInt(string input, out int intVal)
        {
            return ConvertToInt(input, -1, out intVal);
        }


        /// <summary>
        /// Converts to int and returns a default value if the string is not a valid integer
        /// </summary>
        /// <param name="input">the integer input string</param>
        /// <param name="intVal">out an integer representation of the input string</param>
        /// <returns>true if the conversion succeeded</returns>
        public static bool ConvertToInt(string input, int defaultVal, out int intVal)
        {
            intVal = defaultVal;
            if (input != null && input.Length > 0)
            {
                if (StringIs.Numeric(input))
                {
                    try
                    {
                        intVal = Convert.ToInt32(input);
                        return true;
                    }
                    catch (FormatException) { } // fallthrough to return false
                    catch (OverflowException) { } // fallthrough to return false
                }
            }
            return false;
        }

        public static decimal ConvertToDecimal(string input, decimal defaultValue = 0M)
        {
            decimal output;

            if (!decimal.TryParse(input, out output))
                return defaultValue;

            return output;
        }


        /// <summary>
        /// Converts to double and returns the default value if the string is not a valid double
        /// </summary>
        /// <param name="input">numeric input string</param>
        /// <returns>returns the numeric representation of the input string</returns>
        public static double ConvertToDouble(string input, double defaultValue)
        {
            double doubleVal = 0;
            ConvertToDouble(input, out doubleVal, defaultValue);
            return doubleVal;
        }


        /// <summary>
        /// Converts to double and returns -1 if the string is not a valid double
        /// NB this function exists for backwards compatibility.
        /// </summary>
        /// <param name="input">the numeric input string</param>
        /// <param name="doubleVal">a double representation of the input string</param>
        /// <returns>true if the conversion succeeded</returns>
        public static bool ConvertToDouble(string input, out double doubleVal)
        {
            doubleVal = -1;
            if (input != String.Empty)
            {
                if (StringIs.Numeric(input))
                {
                    try
                    {
                        doubleVal = Convert.ToDouble(input);
                        return true;
                    }
                    catch (FormatException) { } // fallthrough to return false
                }
            }
            return false;
        }

        /// <summary>
        /// Converts to double and returns 'def' if the string is not a valid double
        /// </summary>
        /// <param name="input">the numeric input string</param>
        /// <param name="doubleVal">out a double representation of the input string</param>
        /// <param name="def">default if the input cannot be parsed</param>
        /// <returns>true if the conversion succeeded</returns>
        public static bool ConvertToDouble(string input, out double doubleVal, double def)
        {
            doubleVal = def;
            if (input != String.Empty)
            {
                if (StringIs.Numeric(input))
                {
                    try
                    {
                        doubleVal = Convert.ToDouble(input);
                        return true;
                    }
                    catch (FormatException) { } // fallthrough to return false
                }
            }
            return false;
        }


        /// <summary>
        /// Provides boolean conversion of a string value
        /// the string may contain a numeric value "0" would be converted the same
        /// as "false"
        /// </summary>
        /// <param name="input">the boolean input string</param>
        /// <param name="defaultValue">the default value</param>
        /// <returns>the boolean conversion of the input string</returns>
        public static bool ConvertToBoolean(string input, bool defaultValue)
        {
            bool ret = defaultValue;
            if (input != null && input != String.Empty)
            {
                if (StringIs.Integer(input))
                {
                    ret = Convert.ToBoolean(ConvertToInt(input));
                }
                else
                {
                    if (!bool.TryParse(input, out ret))
                        ret = defaultValue;
                }
            }
            return ret;
        }

        /// <summary>
        /// returns an object (XmlDocument, XmlElement or serializable object) as an array of bytes
        /// </summary>
        /// <param name="objectToSerialize">object to convert</param>
        /// <returns>byte-array representation of the object</returns>
        public static byte[] ToBytes(object objectToSerialize)
        {
            byte[] bytes;
            using (MemoryStream rawData = new MemoryStream())
            {
                if (objectToSerialize.GetType() == typeof(XmlDocument))
                {
                    ((XmlDocument)objectToSerialize).Save(rawData);
                }
                else if (objectToSerialize.GetType() == typeof(XmlElement))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(XmlElement));
                    xmlSerializer.Serialize(rawData, objectToSerialize);
                }
                else
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(rawData, objectToSerialize);
                }

                bytes = rawData.ToArray();
            }


            return bytes;
        }


        /// <summary>
        /// returns an object from an array of bytes; a serialized object is read only when it is of a
        /// kind the program stores (a string, or the pending messages: a list of Message)
        /// </summary>
        /// <param name="dataBytes">byte-array to convert back into object</param>
        /// <returns>object reconstructed from the supplied byte-array</returns>
        public static object ToObject(byte[] dataBytes)
        {
            using (MemoryStream ms = new MemoryStream(dataBytes))
            {
                bool isXml = false;
                try
                {
                    string dataString = Encoding.Default.GetString(dataBytes, 0, 1);
                    isXml = dataString == "<";
                } catch (InvalidOperationException) {}
                finally
                {
                    ms.Seek(0, SeekOrigin.Begin);
                }
                if (isXml)
                {
                    try
                    {
                        using(StreamReader rdr = new StreamReader(ms))
                        {
                            XmlTextReader xRdr = new XmlTextReader(rdr);
                            xRdr.XmlResolver = null;
                            XmlDocument xDoc = new XmlDocument();
                            xDoc.Load(xRdr);
                            return xDoc;
                        }
                    }
                    catch (Exception ed)
                    {
                        Logging.Log.WarnFormat("Error loading data from Storage{0}{1}", Environment.NewLine, ed);
                        throw new Exception("Error loading data from Storage", ed);
                    }
                }
                else
                {

                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new AllowedTypesBinder(typeof(ArrayList), typeof(DorraBex.Offline.CaseTracking.Message));
                    return formatter.Deserialize(ms);
                }
            }
        }
        /// <summary>
        /// Adds a value to the Hastable. Can handle duplicates
        /// </summary>
        /// <param name="hash">The Hastable to add value to</param>
        /// <param name="key">The Key of the value to be added</param>
        /// <param name="val">The values to add</param>
        public static void AddToHash(Hashtable hash, string key, object val)
        {
            if (hash != null)
                if (hash[key] == null)
                    hash.Add(key, val);
                else
                    hash[key] = val;
        }

        /// <summary>
        /// method extracted from the new_framework.js file
        /// </summary>
        /// <param name="text">The string to get the between value from</param>
        /// <param name="start">First character to look for</param>
        /// <param name="end">Last character to look for</param>
        /// <returns>Returns the string found between the First and last character in <paramref name="text"/>, <paramref name="start"/>, <paramref name="end"/> parameters</returns>
        public static string Between(string text, string start, string end)
        {
            int startIndex = text.IndexOf(start);
            int lastIndex = text.LastIndexOf(end);
            if (startIndex > -1 && lastIndex > -1 && lastIndex > startIndex)
            {
                return text.Substring(startIndex + 1, lastIndex - (startIndex + 1));
            }
            return String.Empty;
        }

        public static void BuildDependentAssemblyList(string path, ref StringCollection assemblies)
        {
            // sort out the constructor for the first time...
            if (assemblies == null)
                assemblies = new StringCollection();

            if (assemblies.Contains(path))
                return;

            #region sort out path and get Assembly object somehow

            Assembly a = null;
            // is the path a file, or just an assembly name...
            if (path.IndexOf(@"\", 0, path.Length) != (-1) ||
                path.IndexOf(@"/", 0, path.Length) != -1)
            {

                // load as a file...
                try
                {
                    a = Assembly.LoadFrom(path);
                }
                catch (System.IO.FileLoadException ex)
                {
                    Logging.Log.Warn(ex.Message, ex);
                    a = null;
                }
            }
            else
            {
                // load off assembly and file paths
                try
                {
                    a = Assembly.Load(path);
                }
                catch (System.IO.FileNotFoundException ex)
                {
                    Logging.Log.Warn(ex.Message, ex);
                    a = null;
                }
                catch (System.IO.FileLoadException ex)
                {
                    Logging.Log.Warn(ex.Message, ex);
                    a = null;
                }
            }
            #endregion

            if (a != null)
            {
                if (path.IndexOf("Version=") > 0)
                {
                    assemblies.Add(path);
                }
                AssemblyName[] refAssemblies = a.GetReferencedAssemblies();

                foreach (AssemblyName partAssembly in refAssemblies)
                {
                    BuildDependentAssemblyList(partAssembly.FullName, ref assemblies);
                }

            }
            else
            {
                // could not load assemblyonly to add in the file name. Include a string the says version is unknown...
                assemblies.Add(path + ", Version=" + "Unknown");
            }
        }

        public static DateTime getDateFromString(string strDate)
        {
            IFormatProvider culture = new CultureInfo("en-GB", true);
            try
            {
                return DateTime.Parse(strDate, culture, DateTimeStyles.NoCurrentDateDefault);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        public static int CalculateAge(DateTime birthDate)
        {
            return CalculateAge(birthDate, DateTime.Now);
        }

        /// <summary>
        /// Calculates the age of someone based on their birth date and the date of calculation
        /// </summary>
        /// <param name="birthDate">The birth date of the person</param>
        /// <param name="dateNow">The date of the calculation</param>
        /// <returns>The age in years of person as at the date of calculation</returns>
        /// <example>
        /// <code>
        /// int age1 = Utils.CalculateAge(new DateTime(2004, 6, 11), new DateTime(2004, 12, 31)); // 0
        /// int age2 = Utils.CalculateAge(new DateTime(1972, 6, 11), new DateTime(2004, 12, 31)); // 32
        /// int age3 = Utils.CalculateAge(new DateTime(1972, 6, 11), new DateTime(2004, 6, 11)); // 32
        /// </code>
        /// </example>
        public static int CalculateAge(DateTime birthDate, DateTime dateNow)
        {
            int age = 0;
            if ((birthDate >= dateNow) || (birthDate == DateTime.MinValue))
            {
                return age;
            }

            age = dateNow.Year - birthDate.Year;
            if ((dateNow.Month < birthDate.Month) || ((dateNow.Month == birthDate.Month) && (dateNow.Day < birthDate.Day)))
            {
                age--;
            }
            return age;
        }

        /// <summary>
        /// check id the first coharacter of input is between (or equal to) min and ma
        /// </summary>
        /// <param name="theValue">input value</param>
        /// <param name="min">min value</param>
        /// <param name="max">max value</param>
        /// <returns>true if the character is between (or equal to) the min and max values</returns>
        public static bool IsStringBetween(string theValue, char min, char max)
        {
            if (theValue.Trim().Length == 1)
            {
                char ch = theValue.Trim().ToCharArray(0, 1)[0];
                if (ch >= min && ch <= max)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Make sure that the input password contains upper, lower, number and
        /// special characters and has a length of at least 12
        /// </summary>
        /// <param name="password">password to check</param>
        /// <returns>true if the password is complex enough</returns>
        public static bool IsPasswordComplexEnough(string password, out string passwordNotComplexEnoughMessage)
        {
            passwordNotComplexEnoughMessage = string.Format("Your password must be at least twelve character long and contain at least one uppercase character, one lowercase character, one special character ({0}) and one numeric character. Please re-enter.", PASSWORD_SPACIAL_CHARACTERS);
                        
            if (string.IsNullOrEmpty(password)) {
                return false;
            }
            if (password.Length < 12)
            {
                return false;
            }

            bool hasUpper = false, hasLower = false, hasNumeric = false, hasSpecialCharacter = false;
            foreach (char c in password)
            {
                if (char.IsUpper(c))
                {
                    hasUpper = true;
                }
                else if (char.IsLower(c))
                {
                    hasLower = true;
                }
                else if (char.IsDigit(c))
                {
                    hasNumeric = true;
                }
                else if (PASSWORD_SPACIAL_CHARACTERS.Contains(c.ToString()))
                {
                    hasSpecialCharacter = true;
                }
            }

            return (hasUpper && hasLower && hasNumeric && hasSpecialCharacter);
        }

        /// <summary>
        /// The special characters accepted in passwords
        /// </summary>
        private const string PASSWORD_SPACIAL_CHARACTERS = "!@#$%^&*?_~-£";

        /// <summary>
        /// Returns standard ordinal suffix for a number.
        /// </summary>
        public static string GetOrdinal(int number)
        {
            string ordinal = string.Empty;

            //Get the last part of the number
            //This is due to the fact that 11, 12, 13 etc. are an exception in the rules
            if (number.ToString().Length > 2)
            {
                int checkNumber = Convert.ToInt32(number.ToString().Substring(number.ToString().Length - 2, 2));
                switch (checkNumber)
                {
                    case 11:
                    case 12:
                    case 13:
                        return "th";
                    default:
                        break;
                }
            }

            if (number >= 21)
            {
                //Get the last part of the number
                switch (Convert.ToInt32(number.ToString().Substring(number.ToString().Length - 1, 1)))
                {
                    case 1:
                        ordinal = "st";
                        break;
                    case 2:
                        ordinal = "nd";
                        break;
                    case 3:
                        ordinal = "rd";
                        break;
                    default:
                        ordinal = "th";
                        break;
                }
            }
            else
            {
                //This is also due to the fact that teh teens have different rules
                switch (number)
                {
                    case 1:
                        ordinal = "st";
                        break;
                    case 2:
                        ordinal = "nd";
                        break;
                    case 3:
                        ordinal = "rd";
                        break;
                    case 0:
                        break;
                    default:
                        ordinal = "th";
                        break;
                }
            }

            return ordinal;
        }

        /// <summary>
        /// Determines whether the specified object is a System.Collections.Dictionary.KeyValuePair.
        /// </summary>
        /// <param name="o">The object to test</param>
        /// <returns>True if the object is a KeyValuePair, False otherwise</returns>
        public static bool IsKeyValuePair(object o)
        {
            Type t = o.GetType();
            return  (t.IsGenericType &&
                     (t.GetGenericTypeDefinition() != null && t.GetGenericTypeDefinition().Equals(typeof(KeyValuePair<,>))));
        }

        public static int DateAsMonths(DateTime date)
        {
            return date.Year * 12 + date.Month;
        }
    }


}
