using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Torvomex.Library
{
    /* This class uses explicit values - for the moment - to the standard registry information.
     * To do this more rigorously, would require moving all parameters to a file, and in fact also
     * those used by the installer..!
     */
    public class ProductID
    {
        static private string m_RegRoot =  "Software\\Torvomex\\";
        /* In practice, the registry root is independent of the overall system language */

        static private string N_Name = "\\Name";
        static private string N_Version = "\\Version";
        static private string N_IsLicenced = "\\IsLicenced";
        static private string N_Install = "\\InstallDir";
        static private string N_Licence = "\\Licence";
        static private string N_Terms = "\\TermsDocs";
        static private string N_Maint = "\\Maintenance";
        static private string N_PriExe = "\\PrimaryExe";
        static private string N_CoreID = "\\CoreId";

        /* The Product ID part codes have used controlled settings, in the product
         * branch of the registry root, so it is not the Windows product identification... 
         * Replace PID by upper case 5 digit prefix for species + 3 digit model code */
        public ProductID()
        {

        }

        public ProductInfo Read( string partCode )
        {
            string fullPath;
            ProductInfo thisPName;

            thisPName = new ProductInfo();

            thisPName.PartCode = partCode;
            thisPName.IsPresent = false;
            thisPName.ProductName = string.Empty;
            thisPName.Version = string.Empty;
            thisPName.IsLicensed = false;
            thisPName.InstallDir = string.Empty;
            thisPName.LicenseDir = string.Empty;
            thisPName.TermsDocs = string.Empty;
            thisPName.Maintenance = string.Empty;
            thisPName.PrimaryExe = string.Empty;
            thisPName.CoreId = string.Empty;

            /* Wash out Product ID values, then... */
            fullPath = m_RegRoot + partCode;
            RegistryKey pRoot = Registry.LocalMachine.OpenSubKey(fullPath);

            if (pRoot != null)
            {
                thisPName.IsPresent = true;

                thisPName.ProductName = (string)pRoot.GetValue("Name", "");
                thisPName.Version = (string)pRoot.GetValue("Version", "0.00");
                thisPName.IsLicensed = ((int)pRoot.GetValue("IsLicenced", 0) == 1);
                thisPName.InstallDir = (string)pRoot.GetValue("InstallDir", "");
                thisPName.LicenseDir = (string)pRoot.GetValue("Licence", "");
                thisPName.TermsDocs = (string)pRoot.GetValue("TermsDocs", "");
                thisPName.Maintenance = (string)pRoot.GetValue("Maintenance", thisPName.LicenseDir);
                thisPName.PrimaryExe = (string)pRoot.GetValue("PrimaryExe", "");
                thisPName.CoreId = (string)pRoot.GetValue("CoreId", "");

                pRoot.Close();
            }

            return thisPName;
        }
    }

    /* Generic product info record */
    public struct ProductInfo
    {
        public bool IsPresent;
        public string PartCode;
        public string ProductName;
        public string Version;
        public bool IsLicensed;
        public string InstallDir;       /* Root of Download for AO31 and DU09 */
        public string LicenseDir;
        public string TermsDocs;
        public string Maintenance;      /* Same as Firmware Dir for AO31, rest is Maintenance dir. */
        public string PrimaryExe;
        public string CoreId;
    }
}
