/*
 * Builds a hardware fingerprint from WMI readings of the CPU, motherboard, disk and BIOS, and
 * turns it into an 8-character machine id kept in LicenseStore. Each reader logs its value and
 * elapsed time and falls back to a resource default when an exception occurs. GetMachineIdCode
 * reuses the stored id when it has at least 6 characters, and otherwise GenerateMachineId hashes
 * fresh readings and stores the result.
 */
using System.Management;
using System;


internal static class MachineInfo
{
    /// <summary>
    /// Code based on the motherboard
    /// </summary>
    internal static string BoardId
    {
        get
        {
            // ReadWmiValue returns an empty string, not the default, when no instance has a value;
            // only a thrown exception selects Resources.BoardDefault.
            try
            {
                DateTime startTime = DateTime.Now;
                string result = ReadWmiValue(Resources.WmiBoardClass, Resources.WmiBoardProperty);
                TimeSpan t = DateTime.Now - startTime;
                LicenseUtils.WriteLog(
                    String.Format(Resources.LogBoardSuccess, result, t));
                return result;
            }
            catch
            {
                return Resources.BoardDefault;
            }
        }
    }

    /// <summary>
    /// Code based on the main cpu processor
    /// </summary>
    internal static string CpuId
    {
        get
        {
            try
            {
                DateTime startTime = DateTime.Now;
                string result = ReadWmiValue(Resources.WmiCpuClass, Resources.WmiCpuProperty);
                TimeSpan t = DateTime.Now - startTime;
                LicenseUtils.WriteLog(
                    String.Format(Resources.LogCPUSuccess, result, t));
                return result;
            }
            catch
            {
                return Resources.CpuDefault;
            }
        }
    }

    /// <summary>
    /// Code based on the disk, with fallbacks to other classes
    /// </summary>
    internal static string DiskId
    {
        get
        {
            try
            {
                // Tries the first class, then the second. If both are empty it tries the third,
                // uses the fourth when that is empty too, and then appends the fifth class's value
                // in either case; the fifth is read only on this path.
                DateTime startTime = DateTime.Now;
                string result = ReadWmiValue(Resources.WmiDiskClass1, Resources.WmiDiskProperty1);
                if (result == "")
                {
                    result = ReadWmiValue(Resources.WmiDiskClass2, Resources.WmiDiskProperty2);
                    if (result == "")
                    {
                        result = ReadWmiValue(Resources.WmiDiskClass3, Resources.WmiDiskProperty3);
                        if (result == "")
                        {
                            result = ReadWmiValue(Resources.WmiDiskClass4, Resources.WmiDiskProperty4);
                        }
                        result += ReadWmiValue(Resources.WmiDiskClass5, Resources.WmiDiskProperty5);
                    }
                }
                TimeSpan t = DateTime.Now - startTime;
                LicenseUtils.WriteLog(
                    String.Format(Resources.LogDiskSuccess, result, t));
                return result;
            }
            catch
            {
                return Resources.DiskDefault;
            }
        }
    }

    internal static string BiosId
    {
        get
        {
            DateTime startTime = DateTime.Now;

            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                    Resources.WmiBiosQuery);
                foreach (ManagementObject wmi in searcher.Get())
                {
                    // A null property value makes serial.Length throw, and the empty catch then
                    // sends control to the default path below.
                    String serial = (String)wmi[Resources.WmiBiosProperty];
                    if (serial.Length > 0)
                    {
                        TimeSpan t = DateTime.Now - startTime;
                        String result = LicenseUtils.KeepAlphanumeric(serial.Trim());

                        LicenseUtils.WriteLog(
                            String.Format(Resources.LogBiosSuccess,
                            result,t));

                        return result;
                    }
                }
            }
            catch
            {
            }

            // Reached when the query fails or no instance has a non-empty value.
            TimeSpan problem = DateTime.Now - startTime;
            LicenseUtils.WriteLog(
                String.Format(Resources.LogBiosFail,
                Resources.BiosLogDefault, problem));
            return Resources.BiosDefault;
        }
    }

    /// <summary>
    /// Generates a hardware key based on the fingerprint given by
    /// main cpu processor, motherboard, disk serial number and bios
    /// </summary>
    internal static string MachineKey
    {
        get
        {
            // Dots keep the four readings apart here, while GenerateMachineId joins them without
            // separators.
            return CpuId + "." + BoardId + "." +
                DiskId + "." + BiosId;
        }
    }

    /// <summary>
    /// Returns the stored machine id, generating a new one from
    /// the hardware when none is stored yet.
    /// </summary>
    internal static string GetMachineIdCode()
    {
        LicenseStore base_reg = new LicenseStore();

        string ID = base_reg.GetMachineId();
        // Ids shorter than 6 characters, including the empty string returned when nothing is
        // stored, trigger regeneration.
        if (ID.Length < 6)
            ID = GenerateMachineId();
        else
            LicenseUtils.WriteLog(Resources.RegID + ID + Resources.RegIDLoaded);

        LicenseUtils.WriteLog("");

        // Substring throws if the formatted id has fewer than 8 characters.
        return String.Format(Resources.IDFormat, ID).Substring(0, 8);
    }        

    /// <summary>
    /// Make an hardware id based in every indentifiable
    /// character from the machine.
    /// </summary>
    internal static string GenerateMachineId()
    {
        string charSum = CpuId + BoardId + DiskId + BiosId;
        // The readings are repeated eleven times, so each character is counted at eleven different
        // positions.
        charSum = charSum + charSum + charSum + charSum + charSum + charSum + charSum + charSum + charSum + charSum + charSum;

        int byteSum = 0;
        int i = 0;
        foreach (char c in charSum)
        {
            // we multiply with the position in the serial string!
            i++;
            // Each character code is weighted by its 1-based position: "AB" alone would give 65*1
            // + 66*2 = 197. In C#'s default unchecked context a long input makes the int wrap,
            // possibly to a negative number.
            byteSum = byteSum + (c * i);
        }

        // The decimal sum followed by Resources.IDFormatDay is cut to its first 8 characters. A
        // failure to store the id is ignored, so the caller still receives it.
        String newCustomerID = (byteSum + Resources.IDFormatDay).Substring(0, 8);
        try
        {
            LicenseStore base_reg = new LicenseStore();
            base_reg.SetMachineId(newCustomerID);
        }
        catch (Exception)
        {
        }
        return newCustomerID;
    }

    /// <summary>
    /// Reads the first non empty value of a property from the instances of a WMI class
    /// </summary>
    internal static string ReadWmiValue(string wmiClass, string wmiProperty)
    {
        string value = string.Empty;
        ManagementClass management = new ManagementClass(wmiClass);
        ManagementObjectCollection instances = management.GetInstances();
        // Returns the first non-null, non-empty value as text. Exceptions while reading one
        // instance are ignored, but failures creating the class or enumerating its instances reach
        // the caller.
        foreach (ManagementObject instance in instances)
        {
            if (value == string.Empty)
            {
                try
                {
                    if (instance[wmiProperty] != null)
                    {
                        value = instance[wmiProperty].ToString();
                        if (value != string.Empty)
                            break;
                    }
                }
                catch
                {
                }
            }
        }
        // Filtering can turn a non-empty raw value into an empty string.
        return LicenseUtils.KeepAlphanumeric(value);
    }
}
