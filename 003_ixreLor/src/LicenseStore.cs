using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;


/// <summary>
/// designed to simplify changes in the internal
/// storage and management of application 
/// data - development is focussed on the use of 
/// an XML file to store data.
/// </summary>
internal class LicenseStore
{
    private XmlDocument fXmlDoc;

    /// <summary>
    /// Loads the data file, or creates it when there is none
    /// (a place that can't be written shows in TrySave)
    /// </summary>
    internal LicenseStore()
    {
        string path = GetDataFilePath();
        if (File.Exists(path))
        {
            fXmlDoc = new XmlDocument();
            fXmlDoc.Load(path);
        }
        else
        {
            try
            {
                CreateDocument();
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Builds a new empty XmlDoc and stores it
    /// </summary>
    internal void CreateDocument()
    {
        fXmlDoc = new XmlDocument();

        XmlElement root = fXmlDoc.CreateElement(Resources.XmlRoot);
        fXmlDoc.AppendChild(root);

        XmlElement element = fXmlDoc.CreateElement(Resources.XmlProducts);
        root.AppendChild(element);

        element = fXmlDoc.CreateElement(Resources.XmlLicenses);
        root.AppendChild(element);

        Save();
    }

    /// <summary>
    /// Product node with the given Product ID
    /// </summary>
    internal XmlNode FindProductNode(string ProductKey)
    {
        XmlNode productNode = fXmlDoc.FirstChild.SelectSingleNode(
            Resources.XmlProducts);
        if (productNode == null)
        {
            CreateDocument();
            return null;
        }

        // search only for the specific node
        return productNode.SelectSingleNode(
           Resources.XmlRecordStart + ProductKey + Resources.XmlRecordEnd);
    }

    /// <summary>
    /// Recover a data from the XmlDoc file given the product key
    /// </summary>
    internal string GetSerialNumber(string ProductKey)
    {   
        if (ProductKey.Length == 0)
            return "";

        try
        {                
            XmlNode productNode = FindProductNode(ProductKey);

            return productNode.Attributes.GetNamedItem(Resources.XmlProductsSerial).Value;
        }
        catch
        {                
            return "";
        }
    }

    /// <summary>
    /// Saves the serial number of a product to the Xml document
    /// </summary>
    internal void SetSerialNumber(string ProductKey, string SerialNumber)
    {
        if (ProductKey.Length == 0 || SerialNumber.Length == 0)
            return;

        XmlNode product = FindProductNode(ProductKey);         

        if (product == null)
        {
            XmlNode productNode = fXmlDoc.FirstChild.SelectSingleNode(
                   Resources.XmlProducts);
            
            product = fXmlDoc.CreateElement(Resources.XmlProduct);
            productNode.AppendChild(product);
            ((product) as XmlElement).SetAttribute(
                Resources.XmlProductsID, ProductKey);
        }

        ((product) as XmlElement).SetAttribute(
            Resources.XmlProductsSerial, SerialNumber);

        Save();
    }

    /// <summary>
    /// Returns the machine hardware key from xml
    /// </summary>
    internal string GetMachineId()
    {
        try
        {
            return fXmlDoc.FirstChild.Attributes.GetNamedItem(Resources.XmlCustomerID).Value;
        }
        catch
        {
            return "";
        }
    }

    /// <summary>
    /// Save the machine hardware key to xml
    /// </summary>
    internal void SetMachineId(string MachineID)
    {
        ((fXmlDoc.FirstChild) as XmlElement).SetAttribute(Resources.XmlCustomerID, MachineID);            
        Save();
    }

    /// <summary>
    /// Check if the key already belongs to list
    /// </summary>
    internal bool ContainsLicense(string LicenseKey)
    {
        if (LicenseKey.Length == 0)
            return false;
        
        XmlNode licensesNode = fXmlDoc.FirstChild.SelectSingleNode(Resources.XmlLicenses);

        XmlNode result = null;
        string disabled = "";
        try
        {
            foreach (XmlElement item in licensesNode.ChildNodes)
            {
                disabled = item.GetAttribute(Resources.XmlLicensesKey).ToUpper();
                if (disabled.Length>0)
                    LicenseUtils.WriteLog(Resources.FoundLicense + disabled);
                if (disabled == LicenseKey.ToUpper())
                {
                    return true;
                }
            }
        }
        catch (Exception e)
        {
            LicenseUtils.WriteLog(Resources.ErrorSearching + e.Message);
        }
        return result != null;
    }

    /// <summary>
    /// Adds key to disable list, check first if it already exists
    /// </summary>
    internal void AddLicense(string LicenseKey)
    {
        LicenseKey = LicenseKey.ToUpper();
        if (LicenseKey.Length == 0)
            return;

        if (ContainsLicense(LicenseKey))
            return;

        XmlNode DisabledKeys = fXmlDoc.FirstChild.SelectSingleNode(Resources.XmlLicenses);
        XmlNode newChild = fXmlDoc.CreateElement(Resources.XmlLicensesElement);
        DisabledKeys.AppendChild(newChild);

        ((newChild) as XmlElement).SetAttribute(Resources.XmlLicensesKey, LicenseKey);
        Save();
    }

    /// <summary>
    /// Remove a key from disable list
    /// </summary>
    internal void RemoveLicense(string LicenseKey)
    {
        LicenseKey = LicenseKey.ToUpper();
        if (LicenseKey.Length == 0)
            return;

        if (!ContainsLicense(LicenseKey))
            return;

        XmlNode DisabledKeys = fXmlDoc.FirstChild.SelectSingleNode(Resources.XmlLicenses);
        XmlNode toRemove = DisabledKeys.SelectSingleNode(
             Resources.XmlLicensesStart + LicenseKey + Resources.XmlLicensesEnd);

        toRemove.ParentNode.RemoveChild(toRemove);            
        
        Save();
    }

    /// <summary>
    /// Tries to store the data file, returns false when it fails.
    /// </summary>
    internal bool TrySave()
    {
        try
        {
            Save();
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Assign values to the user profile data
    /// </summary>
    public void SetOwner(string OwnerName, string OwnerCompany, string OwnerEMail)
    {
        this.OwnerName = OwnerName;
        this.OwnerCompany = OwnerCompany;
        this.OwnerEMail = OwnerEMail;
        Save();
    }

    // Property - OwnerName
    public string OwnerName
    {
        get
        {
            try
            {
                return fXmlDoc.FirstChild.Attributes.GetNamedItem(
                    Resources.XmlOwnerName).Value;
            }
            catch
            {
                return "";
            }
        }
        set
        {
            ((fXmlDoc.FirstChild) as XmlElement).SetAttribute(Resources.XmlOwnerName, value); 
        }
    }

    // Property - OwnerCompany
    public string OwnerCompany
    {
        get
        {
            try
            {
                return fXmlDoc.FirstChild.Attributes.GetNamedItem(
                    Resources.XmlOwnerCompany).Value;
            }
            catch
            {
                return "";
            }
        }
        set
        {
            ((fXmlDoc.FirstChild) as XmlElement).SetAttribute(Resources.XmlOwnerCompany, value);
        }
    }

    // Property - OwnerEMail
    public string OwnerEMail
    {
        get
        {
            try
            {
                return fXmlDoc.FirstChild.Attributes.GetNamedItem(
                    Resources.XmlOwnerEMail).Value;
            }
            catch
            {
                return "";
            }
        }
        set
        {
            ((fXmlDoc.FirstChild) as XmlElement).SetAttribute(Resources.XmlOwnerEMail, value); 
        }
    }

    /// <summary>
    /// Stores the Xml file to disk
    /// </summary>
    private void Save()
    {
        fXmlDoc.Save(GetDataFilePath());
    }

    /// <summary>
    /// Inform the full path and file name of the Xml
    /// with associations
    /// </summary>
    internal static string GetDataFilePath()
    {

        List<string> directories = new List<string>();

        directories.Add(Environment.GetFolderPath(
            Environment.SpecialFolder.CommonApplicationData));

        directories.Add(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                + Resources.DataPath);

        directories.Add(
            Environment.GetEnvironmentVariable(Resources.LocalSharedData)
                + Environment.GetEnvironmentVariable(Resources.UserProfilePath));

        foreach (string Directory in directories)
        {
            if (System.IO.Directory.Exists(Directory))                    
                return FileNameFromPath(Directory);
            else
            {
                LicenseUtils.WriteLog(Resources.DataPathNotFound + Directory);
                try
                {
                    System.IO.Directory.CreateDirectory(Directory);
                }
                catch
                {
                }
                if (System.IO.Directory.Exists(Directory))
                    return FileNameFromPath(Directory);
                else
                    LicenseUtils.WriteLog(
                        Resources.CreateDirectoryFail + Directory);
            }
        }
        return Resources.CannotResolvePath;
    }

    private static string FileNameFromPath(string Path)
    {
        return Path + Resources.DataFile;
    }
}
