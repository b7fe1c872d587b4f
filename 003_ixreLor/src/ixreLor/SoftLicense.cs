/*
 * Keeps one product's license state and runs the activation steps around it. The constructor loads
 * the stored serial number and owner details from LicenseStore. SoftwareKey is derived from that
 * serial, and a license key counts as valid when it equals
 * LicenseUtils.BuildSoftwareKey(SoftwareKey). Active first checks the local store through
 * IsActivated, then falls back to ActivationForm. When the local check passes, a background thread
 * asks the online service whether the key still holds and removes the local license if it does
 * not.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;

namespace ixreLor
{
    public class SoftLicense
    {
        private string productName;
        private string productKey;
        private string serialNumber;

        public string SupportPhoneNumber;
        public string SupportEMail;
        public string OwnerName;
        public string OwnerCompany;
        public string OwnerEMail;
        public bool AllowTrial;

        public SoftLicense(string productName, string productKey)
        {
            this.productName = productName;
            this.productKey = productKey;
            // The setter ignores rejected values, so this empty string is what remains when the
            // stored serial fails IsSerialValid.
            serialNumber = "";
            LicenseStore store = new LicenseStore();
            SerialNumber = store.GetSerialNumber(ProductKey);
            OwnerName = store.OwnerName;
            OwnerCompany = store.OwnerCompany;
            OwnerEMail = store.OwnerEMail;
        }

        public string SerialNumber
        {
            get
            {
                return LicenseUtils.FormatKey(serialNumber);
            }
            set
            {
                // The input is uppercased and its dashes removed, then checked as a 20-character
                // key. For example, "abcd1234-..." is stored as "ABCD1234..." if its first eight
                // characters equal productKey. An invalid value silently keeps the old serial.
                value = value.ToUpper();
                if (IsSerialValid(value))
                {
                    serialNumber = value.Replace("-", "");
                }
            }
        }

        public string ProductKey
        {
            get
            {
                // Substring throws if productKey is shorter than eight characters.
                return productKey.Substring(0, 8);
            }
        }

        public bool IsSerialValid(string SerialNumber)
        {
            string key = SerialNumber.Replace("-", "").ToUpper();
            // The length test runs first, so the Substring call cannot throw on input under eight
            // characters.
            return key.Length == 20 && productKey == key.Substring(0, 8);
        }

        public string SoftwareKey
        {
            get
            {
                // Recomputed from the stored dashless serial on every read. It is empty-derived
                // until a valid serial is set.
                return LicenseUtils.DecodeSerialNumber(serialNumber);
            }
        }

        public string ProductName
        {
            get
            {
                return productName;
            }
            set
            {
                productName = value;
            }
        }

        public bool IsLicenseKeyValid(string LicenseKey)
        {
            LicenseKey = LicenseKey.ToUpper();
            bool ok = LicenseKey == LicenseUtils.BuildSoftwareKey(SoftwareKey);
            return ok;
        }

        public string MachineUID
        {
            get
            {
                return MachineInfo.GetMachineIdCode();
            }
        }

        /// <summary>
        /// Any exception from the service call, including a failed date parse, skips to the
        /// fallback below. A non-empty service message is shown to the user, and the trial counts
        /// as active only while DaysRemaining is above zero.
        /// </summary>
        public bool FullTrialPeriodActive(out DateTime DateExpiary, out int DaysRemaining)
        {
            WebReference.ActivationService service = new WebReference.ActivationService();
            string machineName = MachineUID;
            int expiryValue;
            string message;
            try
            {
                message = service.TrialGetExpiary(productKey, machineName, Environment.MachineName, Environment.UserName, out expiryValue, out DaysRemaining);
                if (message.Length > 0)
                {
                    System.Windows.Forms.MessageBox.Show(message);
                }
                DateExpiary = LicenseUtils.ParseDate(expiryValue);
                return DaysRemaining > 0;
            }
            catch { }
            DateExpiary = DateTime.Now;
            DaysRemaining = 0;
            return false;
        }

        public enum ActivationLevels { None, Full, Trial };

        /// <summary>
        /// Call this method to see if this user has activated this product
        /// </summary>
        /// <returns>ActivationLevels : None,Trial,Full</returns>
        public ActivationLevels Active()
        {
            //Check to see if this is the Full version is active
            if (IsActivated())
            {
                //This copy has a valid offline ketkey. However, we should performa  check
                //it online to see if it has not been cancelled
                try
                {
                    // The online check runs on its own thread, so Active returns Full without
                    // waiting. A revocation it finds only takes effect on a later IsActivated
                    // call.
                    ThreadStart f = new ThreadStart(CheckForDeactivation);
                    Thread t = new Thread(f);
                    t.Start();
                }
                catch (Exception ex)
                {
                    LicenseUtils.WriteLog(string.Format("CheckForDeactivation: {0}", ex.Message));
                }
                LicenseUtils.WriteLog("ActivationLevels.Full\n");
                return ActivationLevels.Full;
            }
            // With no local license, the dialog decides the result. Retry gives Trial, and the
            // Retry button is shown only if AllowTrial is set. OK saves the serial and gives Full.
            // Any other result gives None.
            ActivationForm form = new ActivationForm(this);
            form.retryButton.Visible = this.AllowTrial;
            form.SerialNumber = this.SerialNumber;
            DialogResult r = form.ShowDialog();
            // Disposed here: under Mono a form left to the finalizer can fail with its owner gone
            form.Dispose();
            if (r == DialogResult.Retry)
            {
                LicenseUtils.WriteLog("ActivationLevels.Trial\n");
                return ActivationLevels.Trial;
            }
            else
                if (r == DialogResult.OK)
                {
                    LicenseStore RA = new LicenseStore();
                    // Persists the serial under the eight-character ProductKey, the same key the
                    // constructor reads back.
                    RA.SetSerialNumber(this.ProductKey, this.SerialNumber);
                    LicenseUtils.WriteLog("ActivationLevels.Full\n");
                    return ActivationLevels.Full;
                }
            LicenseUtils.WriteLog("ActivationLevels.None\n");
            return ActivationLevels.None;
        }

        public bool Register(string SerialNumber)
        {
            // An empty serial returns false without showing a form. Otherwise the result is true
            // whatever the form returns.
            if (SerialNumber.Length == 0)
            {
                return false;
            }
            RegistrationForm form = new RegistrationForm(this);
            form.SerialNumber = SerialNumber;
            form.ShowDialog();
            form.Dispose();
            return true;
        }

        /// <summary>
        /// If the service rejects the key, the locally stored license built from SoftwareKey is
        /// removed. Service or network errors are only logged and leave the license in place.
        /// </summary>
        private void CheckForDeactivation()
        {
            try
            {
                WebReference.ActivationService activationService = new WebReference.ActivationService();
                if (!activationService.ValidateSoftwareKey(SoftwareKey))
                {
                    StoreSoftwareLicense(LicenseUtils.BuildSoftwareKey(SoftwareKey));
                }
            }
            catch (Exception ex)
            {
                LicenseUtils.WriteLog(ex.Message);
            }
        }

        public bool DeActivate()
        {
            LicenseStore RA = new LicenseStore();
            // When TrySave fails, a message is shown and false is returned before any deactivation
            // form opens.
            if (!RA.TrySave())
            {
                MessageBox.Show(Resources.គᙂ);
                return false;
            }
            DeactivationForm DF = new DeactivationForm(this);
            using (DF)
                if (DF.ShowDialog() == DialogResult.OK) return true;
            return false;
        }

        /// <summary>
        /// The lookup uses the encoded license. No rows gives false. A row with a non-empty stored
        /// value that differs from the extracted key part also gives false. An empty stored value,
        /// a matching value or any exception gives true.
        /// </summary>
        public bool ValidateSoftwareKey(string SoftwareKey)
        {
            string SoftwareLicense = LicenseUtils.EncodeSoftwareKey(SoftwareKey);
            string hash = LicenseUtils.ExtractKeyPart(SoftwareKey);

            try
            {
                using (SqlConnection conn = CreateWebConnection())
                {
                    // Trailing single quotes are stripped from the command text and the parameter
                    // name appended, so the value travels as a SQL parameter rather than inline
                    // text.
                    string SQLCommand = Resources.ងᙂ.TrimEnd('\'') + "@SoftwareLicense";
                    using (SqlCommand cmd = new SqlCommand(SQLCommand, conn))
                    {
                        // A null license is sent as DBNull.Value, since AddWithValue cannot take a
                        // plain null.
                        cmd.Parameters.AddWithValue("@SoftwareLicense", (object)SoftwareLicense ?? DBNull.Value);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            if (!dr.HasRows) return false;
                            if (dr.Read())
                            {
                                string hash2 = dr[Resources.ឆᙂ].ToString();
                                if (hash2.Length > 0)
                                {
                                    if (hash2 != hash)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //bad connection is a simple return
                return true;
            }
            return true;
        }

        private SqlConnection CreateWebConnection()
        {
            // The connection is returned already open. Its caller disposes it through a using
            // block.
            var conn = new SqlConnection(Resources.ឈᙂ);
            conn.Open();
            return conn;
        }

        internal bool IsActivated()
        {
            LicenseStore RA = new LicenseStore();
            // Activation means the store holds exactly the key built from the current SoftwareKey,
            // so any change to the serial changes the result.
            bool readOnly = RA.ContainsLicense(LicenseUtils.BuildSoftwareKey(SoftwareKey));
            if (readOnly) LicenseUtils.WriteLog(Resources.ដᙂ);
            else LicenseUtils.WriteLog(Resources.មᙂ);
            return readOnly;
        }

        internal void SaveSoftwareLicense(string SoftwareLicense)
        {
            LicenseStore RA = new LicenseStore();
            RA.AddLicense(SoftwareLicense);
        }
        /// <summary>
        /// Removes the given license from the store. CheckForDeactivation calls it to revoke a key
        /// the service rejected.
        /// </summary>
        internal void StoreSoftwareLicense(string SoftwareLicense)
        {
            LicenseStore RA = new LicenseStore();
            RA.RemoveLicense(SoftwareLicense);
        }
    }
}
