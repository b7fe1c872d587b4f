// Stand-in for the licence web service (ixreLor.WebReference.ActivationService), which can't be had.
// It always refuses: string replies begin with "!", no key is valid and the trial grants no days.
using System;

namespace ixreLor.WebReference
{
    public class ActivationService
    {
        const string Refused = "!The licence server is not available.";

        public string ActivateSoftwareKey(string SoftwareKey, string ProductName, string OwnerName, string OwnerCompany, string OwnerEMail, bool Option)
        {
            return Refused;
        }

        public string RegisterSerialNumber(string SerialNumber, string ProductName, string UserName, string Company, string Experience, bool DongleEmulation)
        {
            return Refused;
        }

        public bool ValidateSoftwareKey(string SoftwareKey)
        {
            return false;
        }

        public string TrialGetExpiary(string ProductKey, string MachineUID, string MachineName, string UserName, out int ExpiaryDate, out int DaysRemaining)
        {
            ExpiaryDate = int.Parse(DateTime.Today.ToString("yyyyMMdd"));
            DaysRemaining = 0;
            return Refused;
        }

        public string DeActivateSoftwareKey(string SoftwareKey)
        {
            return Refused;
        }
    }
}
