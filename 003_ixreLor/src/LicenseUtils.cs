/*
 * Static helpers for the licensing code: a best-effort log writer, dash-grouped key formatting,
 * date to integer conversion, and character shuffles that turn serial numbers and software keys
 * into other keys. DecodeSerialNumber mixes a serial with the machine id code from MachineInfo,
 * and EnsureMachineId makes sure an id is stored before it is needed.
 */
using System;
using System.IO;
using System.Text;
using System.Management;

internal static class LicenseUtils
{
    public const int DefaultKeySpacing = 5;
    public const int ShortKeyGroupSize = 4;

    /// <summary>
    /// Appends one line to a log file in the user's Personal folder; any failure to open or write
    /// is swallowed, so logging never throws.
    /// </summary>
    internal static void WriteLog(string Message)
    {
        try
        {
            using (StreamWriter s = new StreamWriter(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Resources.LogFile,
                true))
            {
                s.WriteLine(Message);
                s.Close();
            }
        }
        catch
        {
        }
    }

    internal static string FormatKey(string Key)
    {
        return FormatKey(Key, DefaultKeySpacing);
    }

    /// <summary>
    /// While more than KeySpacing characters remain, cuts that many off and adds a dash: with 5,
    /// "ABCDEFGHIJKL" gives "ABCDE-FGHIJ-KL", and exactly ten characters give "ABCDE-FGHIJ" with no
    /// trailing dash. KeySpacing must be positive, since with zero the key never shrinks.
    /// </summary>
    internal static string FormatKey(string Key, int KeySpacing)
    {
        StringBuilder k = new StringBuilder();
        while (Key.Length > KeySpacing)
        {
            k.Append(Key.Substring(0, KeySpacing) + "-");
            Key = Key.Substring(KeySpacing);
        }
        k.Append(Key);

        return k.ToString();
    }

    /// <summary>
    /// The text produced by Resources.ShortDate must be digits only, or Int32.Parse throws.
    /// </summary>
    internal static int DateToInt(DateTime Date)
    {
        return Int32.Parse(Date.ToString(Resources.ShortDate));
    }

    internal static DateTime ParseDate(string Date)
    {
        return ParseDate(Int32.Parse(Date));
    }

    internal static DateTime ParseDate(int Date)
    {
        string num = Date.ToString();
        if (num.Length != 8)
            new Exception(Resources.ErrorWrongDate);

        return DateTime.ParseExact(num, 
            Resources.ShortDateFormat, 
            System.Globalization.CultureInfo.InvariantCulture); 
    }

    /// <summary>
    /// Generates the hardware based machine id when the data storage
    /// does not hold one yet
    /// </summary>
    internal static void EnsureMachineId()
    {
        // Constructing the store loads the data file or creates it; GenerateMachineId then writes
        // the new id into that file.
        LicenseStore data = new LicenseStore();

        if (data.GetMachineId().Length == 0)
        {
            MachineInfo.GenerateMachineId();
        }
    }
  
    /// <summary>
    /// Alternates characters and then appends the rest of the longer string: "ABC" and "12345" give
    /// "A1B2C345".
    /// </summary>
    internal static string Interleave(string StringA, string StringB)
    {
        StringBuilder result = new StringBuilder();

        int size = StringA.Length;
        if (StringB.Length > size) size = StringB.Length;
        
        for (int i = 0; i < size; i++)
        {
            if (i < StringA.Length) result.Append(StringA[i]);
            if (i < StringB.Length) result.Append(StringB[i]);
        }

        return result.ToString();
    }        
    
    /// <summary>
    /// Keeps indexes 0, 2, 4 and so on: "ABCDE" gives "ACE", while TakeOddChars gives "BD".
    /// </summary>
    internal static string TakeEvenChars(string Source)
    {
        StringBuilder result = new StringBuilder();

        for (int i = 0; i < Source.Length; i += 2)
        {
            result.Append(Source[i]);
        }
        return result.ToString();
    }

    internal static string TakeOddChars(string Source)
    {
        StringBuilder result = new StringBuilder();

        for (int i = 1; i < Source.Length; i += 2)
        {
            result.Append(Source[i]);
        }
        return result.ToString();
    }

    /// <summary>
    /// Upper-cases first, then keeps only characters found in Resources.KeyChars, so the result can
    /// be shorter or empty.
    /// </summary>
    internal static string KeepAlphanumeric(string Source)
    {
        Source = Source.ToUpper();

        StringBuilder result = new StringBuilder();
        for (int i = 0; i < Source.Length; i++)
        { 
            if (Resources.KeyChars.IndexOf(Source[i]) > -1)
            {
                result.Append(Source[i]);
            }
        }

        return result.ToString();
    }

    /// <summary>
    /// Returns string in reversed order
    /// </summary>
    internal static string Reverse(string Source)
    {
        string result = "";
        for (int i = Source.Length; i > 0; i--)
        {
            result += Source[i-1];
        }
        return result;
    }

    /// <summary>
    /// The serial must have 20 key characters after filtering. Interleaving with the 8-character
    /// machine id code gives 28, reversing keeps 28, and FormatKey makes groups of 5+5+5+5+5+3 plus
    /// 5 dashes, giving 33. Any other length returns an empty string.
    /// </summary>
    internal static string DecodeSerialNumber(string SerialNumber)
    {
        SerialNumber = KeepAlphanumeric(SerialNumber);
        if (SerialNumber.Length != 20)
            return "";

        try
        {
            string s = Interleave(SerialNumber, MachineInfo.GetMachineIdCode());
            if (s.Length != 28)
                return "";
            s = Reverse(s);
            if (s.Length != 28)
                return "";
            s = FormatKey(s);
            if (s.Length != 33)
                return "";
            return s;
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
    }

    /// <summary>
    /// Returns the software key rearranged in groups of five
    /// </summary>
    internal static string EncodeSoftwareKey(string SoftwareKey)
    {
        // After removing dashes and reversing, only the even positions of the first 16 characters
        // are kept (8 characters) and everything from position 16 on is appended. ExtractKeyPart
        // returns the other 8 of those 16, and keys shorter than 16 characters throw.
        SoftwareKey = Reverse(SoftwareKey.Replace("-", "")).ToUpper();
        string shifted = TakeEvenChars(SoftwareKey.Substring(0,16)) + SoftwareKey.Substring(16);
        return FormatKey(shifted);
    }

    /// <summary>
    /// Takes the software key and extracts the hidden part of it
    /// </summary>
    internal static string ExtractKeyPart(string SoftwareKey)
    {
        SoftwareKey = Reverse(SoftwareKey.Replace("-", "")).ToUpper();
        string shifted = TakeOddChars(SoftwareKey.Substring(0, 16));
        return shifted;
    }

    internal static string BuildSoftwareKey(string SoftwareKey)
    {
        try
        {
            StringBuilder sb = new StringBuilder();
            SoftwareKey = SoftwareKey.Replace("-", "").ToUpper();

            // Picks 20 characters from fixed positions of the dash-free key, some of them twice.
            // The highest position is 27, so keys shorter than 28 characters throw and return an
            // empty string, and FormatKey makes four groups of five.
            sb.Append(SoftwareKey[7]);
            sb.Append(SoftwareKey[10]);
            sb.Append(SoftwareKey[12]);
            sb.Append(SoftwareKey[9]);

            sb.Append(SoftwareKey[16]);
            sb.Append(SoftwareKey[9]);
            sb.Append(SoftwareKey[2]);
            sb.Append(SoftwareKey[23]);

            sb.Append(SoftwareKey[10]);
            sb.Append(SoftwareKey[1]);
            sb.Append(SoftwareKey[16]);
            sb.Append(SoftwareKey[20]);

            sb.Append(SoftwareKey[15]);
            sb.Append(SoftwareKey[7]);
            sb.Append(SoftwareKey[5]);
            sb.Append(SoftwareKey[14]);

            sb.Append(SoftwareKey[22]);
            sb.Append(SoftwareKey[22]);
            sb.Append(SoftwareKey[27]);
            sb.Append(SoftwareKey[17]);

            return FormatKey(sb.ToString());
        }            
        catch
        {
            return "";
        }
    }
}
