/*
 * Holds the five registration strings for one program, where _serialDateHash packs a serial
 * number, an optional expiration date and an optional hardware hash as serial#date@hash. The get
 * methods cut that string apart with regular expressions. Each set method reads the two parts it
 * keeps and rebuilds the whole string through SetSerialDateHash. The length of the registration
 * key alone tells which kind of key is stored.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;

namespace PelnoVio
{
    //
    // PatchInfo
    //
    // all the patch data that needs to be stored in licence file
    //
    public class PatchInfo
    {
        const int LICENCE_KEY64_LENGTH = 19;
        const int LICENCE_KEY128_LENGTH = 35;

        // the patch data itself
        public string _userName;
        public string _organisation;
        public string _serialDateHash;        // multiple combined data (e.g. "123456789#31.12.2020@4323-134334-3124-1324")
        public string _registrationKey;
        public string _specialLicence;

        // constructor from strings
        public PatchInfo(string userName, string organisation, string serialDateHash, string registrationKey, string specialLicence)
        {
            _userName         = userName;
            _organisation     = organisation;
            _serialDateHash   = serialDateHash;
            _registrationKey  = registrationKey;
            _specialLicence   = specialLicence;
        }

        public string getSerialNo()
        {
            // remove suffix for unbinding toggeled
            string serial = _serialDateHash;
            // Regex "@.*" cuts from the first '@' to the end and "#.*" from the first '#', so
            // "123#D@H" yields "123".
            if( serial.Contains('@'))
                serial = Regex.Replace(serial, @"@.*", "");
            // Without '#', a value that getExpirationDate accepts as a bare dd.mm.yyyy date is
            // treated as a date only, and the serial comes back empty.
            if (serial.Contains('#'))
                serial = Regex.Replace(serial, @"#.*", "");
            // legacy kompatibility: a date alone is the expiration date, not a serial number
            else if (getExpirationDate() == serial)
                return "";
            return serial;
        }

        public string getExpirationDate()
        {
            // remove suffix for unbinding toggeled
            string serial = _serialDateHash;
            if( serial.Contains('@'))
                serial = Regex.Replace(serial, @"@.*", "");

            // Greedy ".*#" drops everything up to the last '#', so "123#D" gives "D"; without '#',
            // only a whole value shaped like dd.mm.yyyy with a year from 2000 to 9999 is returned.
            if (serial.Contains('#'))
                return Regex.Replace(serial, @".*#", "");
            // legacy kompatibility: try date if no timestamp was found
            if ( Regex.Match(serial, @"^[0-3][0-9][.][0-1][0-9][.][2-9][0-9][0-9][0-9]$").Success )   
                return serial;
            return "";
        }

        public int getExpirationDays()
        {
            return Program.ExpirationDaysFromDate(getExpirationDate());
        }

        public string getHardwareHash()
        {
            // Greedy ".*@" keeps only the text after the last '@'; with no '@' there is no hash.
            if( _serialDateHash.Contains('@'))
                return Regex.Replace(_serialDateHash, @".*@", "");
            return "";
        }

        /// <summary>
        /// An empty date or hash leaves out its separator, so ("123", "", "abc") gives "123@abc"
        /// and ("123", "", "") gives just "123".
        /// </summary>
        public void SetSerialDateHash(string serial, string date, string hash)
        {
            _serialDateHash = serial;
            if (date != "")
            {
                _serialDateHash += '#';
                _serialDateHash += date;
            }
            if (hash != "")
            {
                _serialDateHash += '@';
                _serialDateHash += hash;
            }
        }

        public void SetSerialNo (string newValue)
        {
            SetSerialDateHash(newValue, getExpirationDate(), getHardwareHash());
        }

        public void SetExpirationDate (string newValue)
        {
            SetSerialDateHash(getSerialNo(), newValue, getHardwareHash());
        }

        public void SetExpirationDays (int newValue)
        {
            // Formats as dd.MM.yyyy, the shape getExpirationDate recognises, with days counted
            // from today, so 0 gives today and a negative value a past date.
            DateTime newDate = DateTime.Today.AddDays(newValue);
            SetExpirationDate( newDate.ToString("dd.MM.yyyy") );
        }

        public void  SetHardwareHash (string newValue)
        {
            SetSerialDateHash(getSerialNo(), getExpirationDate(), newValue);
        }


        // check if computerkey or 64bit key or 128bit key is stored
        public bool hasKey()         { return has64bitKey() || has128bitKey(); }
        /// <summary>
        /// Only the length is checked: 19 characters means a 64-bit key and 35 a 128-bit key, and
        /// _registrationKey must not be null.
        /// </summary>
        public bool has64bitKey()    { return _registrationKey.Length == LICENCE_KEY64_LENGTH; }
        public bool has128bitKey()   { return _registrationKey.Length == LICENCE_KEY128_LENGTH; }
    }
}
