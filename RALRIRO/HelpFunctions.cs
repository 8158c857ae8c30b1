/*
 * Helpers for a WinForms UI. They turn a version string into an integer, and read a version text
 * over HTTP. They map device-type and error codes to display text, and convert single bytes to and
 * from the state of check boxes and radio buttons. The class has no fields and its methods do not
 * call one another, so each can be used on its own. The byte-to-boolean conversions differ in
 * which byte values count as true.
 */
namespace RALRIRO
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;

    public class HelpFunctions
    {

        /// <summary>
        /// Joins all the decimal digits in s into one integer, ignoring every other character, so
        /// "1.2.3" gives 123 and a string with no digits gives 0. The digit buffer holds one
        /// digit for each character of s.
        /// </summary>
        public int ParseVersion(string s)
        {
            // Sized to s.Length, the most digits s can hold.
            Byte[] num = new Byte[s.Length];
            Byte num_index = 0x00;
            int ret_number = 0;
            foreach (char c in s)
            {
                if ((c >= '0') && (c <= '9'))
                {
                    num[num_index++] = (Byte)(c - 0x30);
                }
            }

            if (num_index > 0)
            {
                for (Byte i = 0; i < num_index; i++)
                {
                    // Each digit is weighted by ten to the power of the number of digits after it.
                    // For "1.2.3", num holds 1,2,3 and num_index is 3, giving 1*100 + 2*10 + 3*1 =
                    // 123. Leading zeros add nothing, so "0.9" gives 9.
                    ret_number = ret_number + ((num[i]) * (int)Math.Pow(10, num_index-(i+1)));
                }

                return ret_number;
            }
            else
                return 0;
        }

        /// <summary>
        /// Reads the whole response in chunks of up to 10 bytes and joins them. Any failure, or an
        /// empty body, returns "".
        /// </summary>
        public string GetWebVersion()
        {
            Byte[] num = new Byte[10];
            // Starts as null. Using += on a null string treats it as empty, so the first chunk
            // becomes the whole text. A body with no bytes leaves it null until the check below.
            string ret_number = null;

            try
            {
                WebRequest W_Req = WebRequest.Create("http://www.updates.example/software/ver.txt");
                // The cast throws if the response is not an HttpWebResponse. That exception, like
                // a network failure, is caught below and gives "".
                using (Stream S = ((HttpWebResponse)W_Req.GetResponse()).GetResponseStream())
                {
                    int bytes = 0;
                    do
                    {

                        // Read may return fewer than 10 bytes, so only the count actually read is
                        // decoded. A return of 0 ends the loop.
                        bytes = S.Read(num, 0, num.Length);
                        // ASCII uses one byte per character, so cutting the body at 10-byte
                        // boundaries cannot split a character across chunks.
                        if (bytes > 0)
                            ret_number += Encoding.ASCII.GetString(num, 0, bytes);
                    }
                    while (bytes > 0);
                }

                if (ret_number == null)
                    ret_number = "";
            }
            catch (Exception)
            {
                
                ret_number = "";
            }

            return ret_number;
        }

        /// <summary>
        /// Returns the text shown for a device type. NOTSET and any value not listed both give "No
        /// Device Found".
        /// </summary>
        public string GetFlashDeviceType(USB.DEVICE_TYPE device_type)
        {
            switch(device_type)
            {
                case USB.DEVICE_TYPE.DLxxx:
                    return "DL500 or DL600";
                case USB.DEVICE_TYPE.DLx5x:
                    return "DL550 or DL650";
                case USB.DEVICE_TYPE.DLxxxNP:
                    return "DL500 or DL600 - BootLoader is Ready";
                case USB.DEVICE_TYPE.DLx5xNP:
                    return "DL550 or DL650 - BootLoader is Ready";
                case USB.DEVICE_TYPE.DLx6x:
                    return "DL560 or DL660";
                case USB.DEVICE_TYPE.NOTSET:
                    return "No Device Found";
                default:
                    return "No Device Found";
            }
        }

        /// <summary>
        /// Any nonzero byte is true, so 0x02 gives true here but false from GetBooleanFromByte.
        /// </summary>
        public bool ByteToBoolean(byte b)
        {
            if (b == 0x00)
                return false;
            else
                return true;
        }

        public byte GetDir(CheckBox c)
        {
            if (c.Checked)
                return 0x01;
            else
                return 0x00;
        }

        /// <summary>
        /// Inverse of GetDir: a checked box gives 0x00 and an unchecked one gives 0x01.
        /// </summary>
        public byte GetRevDir(CheckBox c)
        {
            if (c.Checked == true)
                return 0x00;
            else
                return 0x01;
        }

        public byte GetByteFromCheckBox(CheckBox cb)
        {
            if (cb.Checked)
                return 0x01;
            else
                return 0x00;
        }

        /// <summary>
        /// Only 0x01 is true. Every other value, 0x02 included, is false.
        /// </summary>
        public bool GetBooleanFromByte(byte b)
        {
            if (b == 0x01)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any nonzero byte checks the box, which matches ByteToBoolean rather than
        /// GetBooleanFromByte.
        /// </summary>
        public void SetCheckBoxWithByte(CheckBox cb, byte b)
        {
            if (b == 0x00)
                cb.Checked = false;
            else
                cb.Checked = true;
        }

        /// <summary>
        /// Sets the two boxes to opposite states, so exactly one is checked afterwards. 0x00 checks
        /// cb2; any other value checks cb1.
        /// </summary>
        public void SetCheckBoxesWithByte(CheckBox cb1, CheckBox cb2, byte b)
        {
            if (b == 0x00)
            {
                cb1.Checked = false;
                cb2.Checked = true;
            }
            else
            {
                cb1.Checked = true;
                cb2.Checked = false;
            }
        }

        /// <summary>
        /// Only 0x01 selects rb1, and any other value selects rb2. This method only sets a button
        /// to true; it never sets either one to false.
        /// </summary>
        public void SetRadioButtonsWithByte(byte b, RadioButton rb1, RadioButton rb2)
        {
            if (b == 0x01)
                rb1.Checked = true;
            else
                rb2.Checked = true;
        }

        /// <summary>
        /// Exactly one of the two boxes must be checked to get a setting; both checked or neither
        /// checked gives ERROR. A pair last set by SetCheckBoxesWithByte has exactly one box
        /// checked, so it does not give ERROR unless a box has changed since.
        /// </summary>
        public byte GetOpenClosedSetting(CheckBox cb1, CheckBox cb2)
        {
            if (cb1.Checked && !cb2.Checked)
                return (byte)OPENCLOSED_SETTING.OP_CL;

            if (!cb1.Checked && cb2.Checked)
                return (byte)OPENCLOSED_SETTING.CL_OP;

            return (byte)OPENCLOSED_SETTING.ERROR;

        }

        /// <summary>
        /// Any byte that equals none of the four listed HELPER_ERRORS values gets the generic
        /// unknown-code text.
        /// </summary>
        public string GetHelperError(byte error)
        {
            switch (error)
            {
                case (byte)HELPER_ERRORS.GEAR_SEQ_PASSED:
                    return "Gear Seq Passed";
                case (byte)HELPER_ERRORS.GEAR_SEQ_FAIL_GD_NO_ACTION:
                    return "Gear Seq Failed (GD No action)";
                case (byte)HELPER_ERRORS.GEAR_SEQ_FAIL_GD_CUSTOM_ACTION:
                    return "Gear Seq Failed (GD Custom action)";
                case (byte)HELPER_ERRORS.GEAR_SEQ_FAIL_GD_DEF_ACTION:
                    return "Gear Seq Failed (GD Def Action)";
                default:
                    return "Unknown Gear Seq Fail Code";
            }

            
        }



    }
}
