/*
 * Builds a machine fingerprint from WMI queries and checks a stored registration code against it.
 * getSysInfo gathers processor, system disk, baseboard, network adapter and system volume
 * identifiers. getSerModLess and getSer XOR the first five of these as hexadecimal 64-bit numbers,
 * split the hex result in half and insert a short code and a dash. getRcFreeLayout turns such a
 * serial, a version and a mode into an uppercase SHA-1 hex digest, and compRC compares the digest
 * for version 10 and frmLayout.sMode with Settings.Default.RegC. A failed read inside a probe's
 * try block yields an empty string, which the XOR counts as zero.
 */
using System;
using System.Runtime.InteropServices; //из-за DLLImport 
using System.Text; 
using System.Management;
using System.Security.Cryptography; //для SHA1     

namespace FreeLayout
{
    /// <summary>
    /// No field caches a probe result, so each public call runs all its WMI queries again.
    /// </summary>
    public class clsDefend
    {
        //-----для функции получения информации о Volumia и файловой системе
	    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
	    static private extern bool GetVolumeInformation(
		    string Volume, 
		    StringBuilder VolumeName, 
		    uint VolumeNameSize, //uint == UInt32
		    out UInt64 SerialNumber, // <<== теперь сериал 64-битный
		    out UInt32 SerialNumgerLenght,
		    out UInt32 flags,         
		    StringBuilder fs, 
		    uint fs_size);
        public String Placeholder = "";
        /// <summary>
        /// Version shown after a valid registration, from clsConst.version (10 gives 1.0).
        /// </summary>
        public static int verHi = clsConst.version / 10, verLow = clsConst.version % 10;
        
        /// <summary>
        /// Выдать значения:
        /// sec [0] - ID процессора 
        /// sec [1] - ID диска  
        /// sec [2] - ID материнской платы
        /// sec [3] - MAC-адрес 
        /// sec [4] - серийный номер тома ОС
        /// sec [5] - пустая строка (заполняется позже)
        /// </summary>
        /// <returns></returns>
        public string[] getSysInfo() 
	    {
		    // The slot order matters: getSer and getSerModLess XOR slots 0 to 4 and overwrite slot
		    // 5, so reordering or inserting a probe changes every serial and every registration
		    // code derived from it.
		    string CPUInfo = CpuID();
		    string HddInfo = GetHardSerial();
		    string MotherBordInfo = MotherID();
            string netMac = getNetMacXp();
            string diskHdId = getVolumeSn();
            String[] erg = { CPUInfo, HddInfo, MotherBordInfo, netMac, diskHdId, ""};
 		    return erg;
	    }

        private string MotherID()
        {
            String strMotherBoardSerial = string.Empty;
            String strProduct = string.Empty;
            String id = "";
            // Hex-encodes the baseboard serial and product joined by '|'. Each character becomes
            // its code point in uppercase hex without padding, so "AB|X" gives "41427C58".
            ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from Win32_BaseBoard");
            foreach (ManagementObject mo in mos.Get()) 
            {
                try
                {
                    strMotherBoardSerial = mo["SerialNumber"].ToString().Trim();
                    strProduct = mo["Product"].ToString().Trim();
                    char[] chArr = (strMotherBoardSerial + "|" + strProduct).ToCharArray();
                    foreach (char ch in chArr)
                        id += String.Format("{0:X}", Convert.ToInt32(ch));
                    // Only the last 32 hex characters are kept. With several baseboard objects, id
                    // is not reset per object and keeps growing across them before this trim.
                    if (id.Length > 32) 
                        id = id.Substring(id.Length - 32);
                }
                catch
                {
                    // A null SerialNumber or Product makes ToString throw, which lands here and
                    // clears the id; a later board object can still rebuild it.
                    strMotherBoardSerial = "";
                    strProduct = "";
                    id = "";
                }

            }
            return id;
        }

        public string CpuID()
        {
            string strProcessorId = string.Empty;
            // Keeps the last eight characters of ProcessorId; with several processors, the last
            // one enumerated wins.
            ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from Win32_Processor");
            foreach (ManagementObject mo in mos.Get())
            {
                try
                {
                    strProcessorId = mo["ProcessorId"].ToString();
                    // An id shorter than eight characters makes Substring throw, and the catch
                    // then leaves an empty string.
                    strProcessorId = strProcessorId.Substring(strProcessorId.Length - 8);
                    strProcessorId = strProcessorId.PadLeft(8, '0');
                }
                catch
                {
                    strProcessorId = "";
                }
            }
            return strProcessorId;
        }

        /// <summary>
        /// Получить MAC - адрес
        /// </summary>
        /// <returns></returns>
        private string getNetMac()
        {
            String result = "";

            // Returns the colon-free MAC of the last physical Ethernet adapter enumerated; a null
            // MAC throws inside the try and resets the result to empty.
            ManagementObjectSearcher mos = new ManagementObjectSearcher(
                "select * from Win32_NetworkAdapter Where PhysicalAdapter=1 and AdapterType Like '%Ethernet%'");
            ManagementObjectCollection runningProccesses = mos.Get();

            foreach (ManagementObject mo in runningProccesses)
            {
                try
                {
                    result = mo["MACAddress"].ToString().Trim().Replace(":", "");
                }
                catch
                {
                    result  = ""; //пустая строка означает ошибку
                }
            }
            return result;     
        }


        /// <summary>
        /// Получить MAC - адрес в Windows XP
        /// </summary>
        /// <returns></returns>
        private string getNetMacXp()
        {
            String c = "";
            // Among adapters not made by Microsoft that have a PNP device id, takes the MAC of the
            // one with the lowest WMI Index, so the choice does not depend on enumeration order.
            ManagementObjectSearcher mo = new ManagementObjectSearcher(
                 "Select * from Win32_NetworkAdapter Where Manufacturer != 'Microsoft'  And PNPDeviceID Is Not Null");
            ManagementObjectCollection col = mo.Get();
            if (col.Count > 0)
            {
                object[,] network = new object[col.Count, 2];
                UInt32 i = 0;
                UInt32 index = 0; //номер интерфейса 
                // Starts at the largest UInt32 so the first adapter with a MAC always replaces it.
                UInt32 lowestIndex = UInt32.MaxValue ;
                foreach (ManagementObject adapter in col)
                {
                    index = (UInt32)adapter["Index"];
                    network[i, 0] = index;
       
                    try
                    {
                        // Adapters without a MAC are skipped, so the result is empty both when all
                        // adapters lack one and when the collection is empty.
                        if (adapter["MACAddress"] != null)
                        {
                            network[i, 1] = adapter["MACAddress"].ToString().Trim().Replace(":", "");
                            if (index < lowestIndex) //<<--ищем самый низкий индекс
                            {
                                lowestIndex = index; 
                                c = network[i, 1].ToString();
                            }
                        }
                    }
                    catch
                    {
                        // An error clears any MAC found so far, and a later adapter sets it again
                        // only if its index is below the lowest one already seen.
                        c = "";//пустая строка означает ошибку
                    }
                    i++;
                } //---end of foreach
            }
            return c;
        }

        
        private string HdID()
        {
	        int index = IndexOfOsHd();	
	        string StrHDSerial = string.Empty;
	        // Reads the raw SerialNumber of the drive whose index IndexOfOsHd returns; the last
	        // matching instance wins, and a null serial gives an empty string.
	        ManagementObjectSearcher mos = new ManagementObjectSearcher("select * from Win32_DiskDrive WHERE Index="+index);
	        foreach (ManagementObject mo in mos.Get()) 
	        {
                try
                {
                    StrHDSerial = mo["SerialNumber"].ToString().Trim();
                }
                catch
                {
                    StrHDSerial = "";
                }
	        }
            return StrHDSerial; 
        }


        /// <summary>
        /// Серийный номер диска ОС в HEX-формате, не более последних 32 символов
        /// </summary>
        /// <returns></returns>
        private string GetHardSerial()
        {
            string strHDSerial = "";
            string id = "";
            int index = IndexOfOsHd();	//номер диска, на котором ОС
            // Unlike HdID, takes the serial from the Win32_PhysicalMedia objects related to that
            // drive, and the last one enumerated wins.
            ManagementObjectSearcher mos = new ManagementObjectSearcher(
                 "SELECT * FROM Win32_DiskDrive WHERE Index="+index);//номер - disk0, если есть, disk1, если ноутбук и флэшка 
            try
            {
                foreach (ManagementObject mb in mos.Get())
                {
                    foreach (ManagementObject mc in mb.GetRelated("Win32_PhysicalMedia"))
                        strHDSerial = mc["SerialNumber"].ToString().Trim();
                }
                //--перевести в HEX-формат
                char[] chArr = strHDSerial.ToCharArray();
                // Hex-encodes the same way as MotherID, so "S1" gives "5331".
                foreach (char ch in chArr)
                {
                    Int32 p = Convert.ToInt32(ch);
                    id += String.Format("{0:X}", p);
                }
                // IndexOfOsHd runs before this try, so its exceptions are not caught here.
                if (id.Length > 32) id = id.Substring(id.Length - 32);
            }
            catch
            {
                strHDSerial = "";
                id = "";
            }
		    return id;
        }
        
        
        /// <summary>
        /// Возвращает серийный номер volume
        /// </summary>
        /// <returns></returns>
        private string getVolumeSn()
        {
            String volumeSn = "";
            try
            {
                // The first two characters of the system folder path are the drive letter and
                // colon, for example "C:" from C:\Windows\system32.
                string systemDir = Environment.GetFolderPath(Environment.SpecialFolder.System).Substring(0, 2);
                ManagementObjectSearcher mos = new ManagementObjectSearcher(
                    "SELECT * FROM Win32_LogicalDisk Where Name = '" + systemDir + "'");
                foreach (ManagementObject mb in mos.Get())
                {
                    // WMI reports VolumeSerialNumber as a hex string, so getSer can parse it
                    // directly.
                    volumeSn = mb["VolumeSerialNumber"].ToString();
                }
            }
            catch
            {
                volumeSn = "";
            }        
            return volumeSn;
        }
        
        
        
        /// <summary>
        /// Возвращает серийный номер volume ведущей ОС
        /// </summary>
        /// <returns></returns>
        private string getVolumeHsOsSn()
        {
            string volume_sn = "";
            // Asks the Win32 API directly for the system volume's serial and returns it in
            // decimal, or an empty string when GetVolumeInformation reports failure.
            string systemDir = Environment.GetFolderPath(Environment.SpecialFolder.System).Substring(0, 2);
            UInt32 srlNum, flags;UInt64 srlNum64;
            StringBuilder nameVW = new StringBuilder(256), nameFileSys = new StringBuilder(256);
            bool test = GetVolumeInformation(systemDir, nameVW, (UInt32)(nameVW.Capacity - 1), out srlNum64, out srlNum, out flags, nameFileSys, (UInt32)(nameFileSys.Capacity - 1));
            if (test==true)
            {
                volume_sn = srlNum64.ToString();
            }
            return volume_sn;
        }


        private int IndexOfOsHd() 
        {
            // The Name of Win32_OperatingSystem ends in a device path such as
            // \Device\Harddisk0\Partition1; the last instance read is used.
            ManagementObjectSearcher mgmSearcher = new ManagementObjectSearcher("Select * from Win32_OperatingSystem");
            string st = "";
            foreach (ManagementObject mgMobj in mgmSearcher.Get())
                st = mgMobj["Name"].ToString();
            // Adding 8, the length of "Harddisk", points at the character right after it, so the
            // example path gives disk 0. Convert.ToInt16 throws if that character is not a digit,
            // and the exception reaches the caller.
            int index = st.IndexOf("Harddisk") + 8;
            Int16 ind = Convert.ToInt16(st.Substring(index, 1));
            return ind;
        }



        private string SystemProperties()
        {
            string strprop = string.Empty;
            ManagementClass mgmtClass = new ManagementClass("Win32_Processor");
            // Amended qualifiers have to be requested for the localized Description qualifier to
            // be present in the class metadata.
            mgmtClass.Options.UseAmendedQualifiers = true;
            PropertyDataCollection props = mgmtClass.Properties;
            strprop += "Property Name: \n";
            // For each property, lists its description, CIM type, qualifier names run together
            // without separators, and its value in every processor instance.
            foreach (PropertyData pd in props)
            {
                strprop += "---------------------------------------\n";
                strprop += pd.Name + "\n";
                strprop += "---------------------------------------\n";
                strprop += "Description: " + pd.Qualifiers["Description"].Value + "\n\n";
                strprop += "Type: \n";
                strprop += pd.Type + "\n";
                strprop += "Qualifiers: \n";
                foreach (QualifierData q in pd.Qualifiers)
                {
                    strprop += q.Name;
                }
                strprop += "\n";
                foreach (ManagementObject mo in mgmtClass.GetInstances())
                {
                    strprop += "Value: \n";
                    strprop += mo.Properties[pd.Name.ToString()].Value + "\n";
                }
            }
            return strprop;
        }



        /// <summary>
        /// Возвращает серийник в зависимости от режима работы программы
        /// </summary>
        /// <returns></returns>
        private string getSer()
        {
            // Uses the same fingerprint arithmetic as getSerModLess, but inserts a four-digit code
            // derived from frmLayout.sMode and splits it around the dash.
            String[] serStr = getSysInfo();
            //--Устанавливаем режим работы
            String ser = "";
            // With sMode 0, 1000 is 0x03E8, and XOR 0xFFFF gives 0xFC17, so slot 5 becomes "FC17".
            serStr[5] = String.Format("{0:X4}", (1000 + frmLayout.sMode) ^ 0xFFFF); //зашифровать модуль и версию
            ulong hexSource = 0; ulong hexSource2 = 0;
            for (int i = 0; i < 5; i++)
            {
                String hexStr = "";
                // Only the last 16 characters are parsed, since 16 hex digits is the most a ulong
                // holds; the 32-character MotherID and GetHardSerial values are cut here.
                if (serStr[i].Length > 16) hexStr = serStr[i].Substring(serStr[i].Length - 16);
                else hexStr = serStr[i];
                try
                {
                    // Empty or non-hex strings make Parse throw, so they add 0 to the XOR and
                    // leave the value unchanged.
                    hexSource2 = ulong.Parse(hexStr, System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                    hexSource2 = 0;
                }
                hexSource ^= hexSource2;
            }
            ser = String.Format("{0:X}", hexSource);
            // Integer halving puts the shorter half first: "1234ABCD" with slot 5 "FC17" becomes
            // "1234FC-17ABCD". Leading zeros of the XOR are not printed, so the length varies.
            int lenSer = ser.Length / 2;
            ser = ser.Substring(0, lenSer) + serStr[5].Substring(0, 2) + "-"
                + serStr[5].Substring(2) + ser.Substring(lenSer);
            return ser;
        }
        
        
        /// <summary>
        /// Возвращает серийник без модуля
        /// </summary>
        /// <returns></returns>
        public string getSerModLess()
        {
            String[] serStr = getSysInfo();
            //--Устанавливаем режим работы
            String ser = "";
            // 245 formats as "F5". getRcFreeLayout later replaces the two characters before the
            // dash, so this code never reaches the hash.
            serStr[5] = String.Format("{0:X2}", (245)); //заглушка - все модули, типа ---VIP---
            ulong hexSource = 0; ulong hexSource2 = 0;
            for (int i = 0; i < 5; i++)
            {
                String hexStr = "";
                if (serStr[i].Length > 16) hexStr = serStr[i].Substring(serStr[i].Length - 16);
                else hexStr = serStr[i];
                try
                {
                    hexSource2 = ulong.Parse(hexStr, System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                    hexSource2 = 0;
                }
                hexSource ^= hexSource2;
            }
            ser = String.Format("{0:X}", hexSource);
            int lenSer = ser.Length / 2;
            // An XOR of 0x1234ABCD yields "1234F5-ABCD". The dash is always present, and
            // getRcFreeLayout splits on it.
            ser = ser.Substring(0, lenSer) + serStr[5] + "-" + ser.Substring(lenSer);
            return ser;
        }
        
        
        
        /// <summary>
        /// Получаем регистрационный код  
        /// </summary>
        /// <param name="serc">Серийник без модуля</param>
        /// <param name="ver">Версия (или особый набор возможностей)</param>
        /// <param name="mod">Модуль, или базовая версия - 0</param>
        /// <returns>Зарегистрированный серийный код</returns>
        public static string getRcFreeLayout(String serc, int ver, int mod)
        {
            String res = ""; //error
            // Without a dash the result stays empty; a dash at position 0 or 1 makes Substring(0,
            // n - 2) throw.
            int n = serc.IndexOf('-');
            if (n > -1)
            {
                // With ver 10, 10 XOR 0xFF is 245, formatted "F5"; mod 0 gives "FF".
                String key10 = String.Format("{0:X2}", ver ^ 0xFF); //операция раздевания
                String key2 = String.Format("{0:X2}", mod ^ 0xFF);
                // The version code replaces the two characters before the dash, and the mode code
                // goes right after it: "1234F5-ABCD" with ver 10 and mod 0 gives s1 "1234F5" and
                // s2 "FFABCD".
                String s1 = serc.Substring(0, n - 2) + key10;
                String s2 = key2 + serc.Substring(n + 1);
                //---RC
                using (SHA1Managed sha1 = new SHA1Managed())
                {
                    var encoding = new UnicodeEncoding();
                    // UnicodeEncoding hashes the UTF-16 little-endian bytes of s1, a dash and s2,
                    // so hashing the same text as ASCII or UTF-8 would give a different code.
                    byte[] hash = sha1.ComputeHash(encoding.GetBytes(s1 + "-" + s2));
                    // The 20-byte digest becomes 40 uppercase hex characters once the dashes
                    // BitConverter inserts are removed.
                    res = BitConverter.ToString(hash).Replace("-", "");
                }
            }            
            return res;
        }
        
        
        
        
        /// <summary>
        /// Сравнить реальный и полученный регистрационные коды, вернуть "" если их равенство
        /// </summary>
        /// <returns></returns>
        public String compRC()
        {
            // A non-empty result means failure: the caller gets "72" on a mismatch and an empty
            // string on a match.
            String res = Convert.ToString(72); //--"error"
            //--Читаем полный серийник
            string serRc = getRcFreeLayout(getSerModLess(), 10, frmLayout.sMode);
            // The ordinal comparison is case-sensitive, so a stored code must use the same
            // uppercase hex that getRcFreeLayout produces.
            if (serRc.Equals(FreeLayout.Properties.Settings.Default.RegC, StringComparison.Ordinal)) res = ""; 
            return res;
        }



    }
}
