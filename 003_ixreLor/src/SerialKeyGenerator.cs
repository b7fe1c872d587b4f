/*
 * Makes an 8-character uppercase hex product key from a GUID. It builds serials by appending a
 * reversed fresh GUID to that key, keeping 20 characters and formatting them with
 * LicenseUtils.FormatKey.
 */
using System;
using System.Linq;

public class SerialKeyGenerator {
	string key;
	public string Key {
		get { return key; }
		set { key = value; }
	}
	internal string GenerateKey() {
		key = System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8).ToUpper();
		return key;
	}
	public string BuildSerialNumber() {
		return BuildSerialNumber(key);
	}
	internal string BuildSerialNumber(string productKey) {
		string guid = System.Guid.NewGuid().ToString().Replace("-", "");
		string s = productKey + LicenseUtils.Reverse(guid);
		s = (LicenseUtils.FormatKey(s.Substring(0, 20).ToUpper()));
		return s;
	}

	internal static string GetSerialTail(string serialNumber) {
		// This strips the dashes and drops the 8-character key prefix.
		return serialNumber.Replace("-", "").Substring(8);
	}
}
