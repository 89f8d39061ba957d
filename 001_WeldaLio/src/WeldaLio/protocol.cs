/*
 * Builds and parses the packets exchanged with attendance devices. joinCommand assembles a
 * 56-character ASCII header (device ID, packet ID, command code, next-time value, content length)
 * followed by binary content, usually 3DES-encrypts it under a key hashed from Cloud_Type and the
 * session token, and Base64-encodes it; explodeCommand reverses this and returns the content as an
 * uppercase hex string. The *Device parsers take hex in that form, convert it back with
 * string16tobytes, cut it into fixed-size records and return one string dictionary per record,
 * adding packet-numbering fields when an 8-byte trailer is present. The get/set/del helpers go the
 * other way, packing IDs, user fields, templates, ranges and times into content arrays for
 * joinCommand. Current layouts use a 28-byte big-endian UTF-16 ID and 4-byte big-endian second
 * counts from 2000-01-02 00:00:00, while the _Old parsers read a 5-byte numeric ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace WeldaLio
{
    public class protocol
    {
        /// <summary>
        /// Each value is sent as decimal text in the 4-character command field of joinCommand's
        /// header and read back from characters 40–43 by explodeCommand, so a code with more than
        /// four digits would widen the header and shift every later field.
        /// </summary>
        public enum ProtocolType
        {
            CMD_LOGIN = 9001,			  //设备登入
            CMD_NOCOMMAND = 9002,		   //设备作为主动方时，询问服务器是否有命令
            CMD_FORBIDDEN = 9003,		   //设备在1.app管理模块中未注册
            CMD_REGISTER = 9004,		     //设备作为被动方被服务器查询获取设备信息
            CMD_ERROR = 9005,			     //设备返回该命令表示收到命令但解包校验不正确(云服务器一般开启与设备的连接)
            CMD_GETNETWORK = 1003,		   //从设备中取得网络参数
            CMD_SETDATETIME = 1004,		   //设置设备的日期/时间
            CMD_GETALLEMPLOYEE = 2001,	 //从设备中取得所有员工
            CMD_PUTALLEMPLOYEE = 2101,	 //往设备写入所有员工
            CMD_GETONEEMPLOYEE = 2002,	 //从设备取得某个员工
            CMD_PUTONEEMPLOYEE = 2102,	 //往设备写入某个员工(也适用于更新用户信息)
            CMD_DELETEALLEMPLOYEE = 2021,//删除设备中的所有员工
            CMD_DELETEONEEMPLOYEE = 2022,//删除设备中的某个员工
            CMD_GETALLFINGER = 2031,	     //从设备取得所有指纹
            CMD_PUTALLFINGER = 2131,	     //往设备写入所有指纹
            CMD_GETONEFINGER = 2032,	     //从设备取得某个指纹
            CMD_PUTONEFINGER = 2132,	     //往设备写入某个指纹(也适用于更新指纹信息)
            CMD_DELETEALLFINGER = 2041,	 //删除设备中的所有指纹
            CMD_DELETEONEFINGER = 2042,	 //删除设备中的某个指纹
            CMD_ENROLLFINGER = 2033,	     //登记指纹(在应用程序界面中，一般并用员工信息一块使用)
            CMD_GETALLRECORD = 3001,	     //从设备中取得所有考勤记录
            CMD_GETNEWRECORD = 3002,	     //从设备中取得所有尚未上传的考勤记录
            CMD_CLEARALLRECORD = 3021,	   //清除设备中的所有考勤记录
            CMD_CLEARALLRECORDBEFORETIME = 3022,//清除某一时间前的考勤记录
            CMD_GETALLEMPLOYEE_ONCE = 2003,//从设备中取得所有员工(1次取完)
            CMD_GETALLFINGER_ONCE = 2034,//从设备中取得所有指纹(1次取完)
            CMD_GETALLRECORD_ONCE = 3003,//从设备中取得所有考勤记录(1次取完)
            CMD_GETRECORD_BYTIME = 3004, //从设备中取得某一时间段的所有考勤记录(1次取完)
            CMD_CLEARADMIN = 2060,	    //清除设备中的管理员(不需要参数)
            CMD_CLEARALLEVENT = 3030,	//清除设备中的所有考勤记录(不允许出现检查命令是否合法的应答数据包)
            CMD_DEVREBOOT = 1002,		    //设备重启
        }
        public enum ID_TYPE
        {
            TYPE_VER_OLD_ID = 5,
            TYPE_VER_4_NEWID = 28
        }
        /// <summary>
        /// Prefixed to the session token before hashing in both joinCommand and explodeCommand, so
        /// changing it changes every derived 3DES key and both ends must use the same value.
        /// </summary>
        public static string Cloud_Type = "SYLETIAAttForDeviceCloud";


        /// <summary>
        /// Converts a hex string two characters per byte, e.g. "1F90" → {0x1F, 0x90}. The length is
        /// halved with integer division, so an odd trailing character is ignored. Convert.ToInt32
        /// with base 16 accepts either letter case and throws FormatException on a pair that is not
        /// hex.
        /// </summary>
        public static byte[] string16tobytes(string data)
        {
            byte[] readBuffer = new byte[data.Length / 2];
            //把字符串string转成byte数组
            for (Int32 i = 0; i < readBuffer.Length; i++)
            {
                Int32 intVal = Convert.ToInt32(data.Substring(i * 2, 2), 16);
                readBuffer[i] = (byte)intVal;
            }
            return readBuffer;
        }
        /// <summary>
        /// Reads the first bytemax bytes of StrData as big-endian UTF-16 by swapping each byte pair
        /// into a little-endian buffer, then decodes it with .NET's little-endian Unicode encoding.
        /// Example: 00 31 00 32 00 00 → "12". StrData must hold at least bytemax bytes, or the copy
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static string byte_to_unicode_string(Int32 bytemax, byte[] StrData)
        {

            Int32 i;

            byte[] strtemp;
            strtemp = new byte[bytemax];

            // The bound i + 1 < Length keeps both bytes of a pair inside the buffer; with an odd
            // bytemax the last byte stays zero.
            for (i = 0; i + 1 < strtemp.Length; i += 2)
            {
                strtemp[i] = StrData[i + 1];
                strtemp[i + 1] = StrData[i];

            }

            // Every NUL is removed, not only trailing ones, so the zero padding of fixed-width ID
            // fields disappears from the result.
            return System.Text.UnicodeEncoding.Unicode.GetString(strtemp).Replace("\0", "");
        }

        /// <summary>
        /// The inverse of byte_to_unicode_string: writes str into byte_out as big-endian UTF-16
        /// over at most bytemax bytes, e.g. "12" with bytemax 28 → 00 31 00 32 followed by padding.
        /// Longer strings are cut at bytemax bytes. byte_out must be at least bytemax long, and
        /// every caller here passes a freshly allocated array, which is already zero-filled.
        /// </summary>
        public static void string_to_my_unicodebyte(Int32 bytemax, byte[] byte_out, string str)
        {
            if (bytemax > 0)
            {
                Int32 i;

                byte[] strtemp;

                strtemp = System.Text.UnicodeEncoding.Unicode.GetBytes(str);

                for (i = 0; i < bytemax; i += 2)
                {
                    // UTF-16 output always has an even length, so when i is inside strtemp, i + 1
                    // is too; both bytes are written swapped to get big-endian order.
                    if (i < strtemp.Length)
                    {
                        byte_out[i] = strtemp[i + 1];
                        byte_out[i + 1] = strtemp[i];
                    }
                    else
                    {
                        byte_out[i] = 0;
                    }
                }

            }

        }

        /// <summary>
        /// Parses str as an unsigned decimal and writes its low bytemax bytes big-endian, e.g.
        /// "258" with bytemax 5 → 00 00 00 01 02. Higher bytes beyond bytemax are dropped, and
        /// Convert.ToUInt64 throws on non-numeric or negative text.
        /// </summary>
        private static void Employee_string_to_byte(Int32 bytemax, byte[] byte_out, string str)
        {
            Int32 i;


            UInt64 j = Convert.ToUInt64(str);
            for (i = 0; i < bytemax; i++)
            {
                // The mask selects the byte (bytemax − i − 1) positions up from the least
                // significant byte, and the shift brings it down to bits 0–7, so i = 0 writes the
                // most significant of the kept bytes.
                byte_out[i] = (byte)((j & (0xffUL << (8 * (bytemax - i - 1)))) >> (8 * (bytemax - i - 1)));
            }
        }

        /// <summary>
        /// Reads the first 5 bytes of StrData as a big-endian number and returns it in decimal,
        /// e.g. 00 00 00 30 39 → "12345". The bytes are reversed into the low end of a zeroed
        /// 8-byte buffer because BitConverter.ToInt64 reads in host order, which is little-endian
        /// on common platforms.
        /// </summary>
        private static string Employee_array_to_srring(byte[] StrData)
        {
            Int64 empId;
            string str;
            byte[] data_emp_id;
            data_emp_id = new byte[8];
            int Employee_Sendbuf_Len = 5;
            for (int i = 0; i < (Employee_Sendbuf_Len - 0); i++)
            {
                data_emp_id[Employee_Sendbuf_Len - 1 - i] = StrData[i];
            }
            empId = BitConverter.ToInt64(data_emp_id, 0);
            str = empId.ToString();

            return str;
        }
        //命令组装函数
        //[in] token(会话ID)  device_id(设备ID) id(可随意填写) 
        public static string joinCommand(string token, string device_id, string id, Int32 command, Int32 nexttime, byte[] content)
        {
            // An empty token or device ID produces no packet: the caller gets an empty string
            // instead of an exception.
            if (token == string.Empty || device_id == string.Empty)
            {
                return "";
            }

            // An empty id becomes "11111111"; otherwise it is right-aligned in 8 characters.
            // PadLeft never truncates, so an id, device ID or length longer than its field widens
            // the header and moves every field explodeCommand reads at fixed offsets.
            if (id == string.Empty)
            {
                id = "11111111";
            }
            else
            {
                id = id.PadLeft(8, ' ');//id
            }

            // The command is space-padded but nexttime is zero-padded, so 5 becomes "0005". With
            // device ID 32, id 8, command 4, nexttime 4 and length 8, the header totals 56
            // characters, the minimum explodeCommand accepts.
            string _command = command.ToString().PadLeft(4, ' ');//command
            string _nexttime = nexttime.ToString().PadLeft(4, '0');//nexttime

            // The 3DES key is the 8 characters at indexes 16–23 of tools.SHA1's result for
            // Cloud_Type + token, lower-cased. explodeCommand derives its key the same way, so a
            // packet can only be decrypted with the token it was built with.
            string aes_key = tools.SHA1(Cloud_Type + token, UTF8Encoding.UTF8).Substring(16, 8).ToLower();

            // The length field counts content bytes, right-aligned in 8 characters: 16 bytes of
            // content give "      16", and null content gives "       0".
            string _length;//
            if (content == null)
            {
                _length = "0";
            }
            else
            {
                int length = content.Length;
                _length = length.ToString();
            }
            _length = _length.PadLeft(8, ' ');//data length

            device_id = device_id.PadLeft(32, ' ');//device_id

            // The order of concatenation fixes the offsets that explodeCommand reads back: device
            // ID 0–31, id 32–39, command 40–43, nexttime 44–47, length 48–55.
            string data = device_id + id + _command + _nexttime + _length;

            // For CMD_LOGIN the header and content are encrypted together, and the plain ASCII
            // token is then placed in front of the ciphertext before Base64, so the receiver can
            // read the token it needs to derive the key. content must be non-null on this path
            // because its Length is read directly.
            if ((Int32)ProtocolType.CMD_LOGIN == command)
            {//特殊处理
                byte[] token_byte = ASCIIEncoding.ASCII.GetBytes(data);
                byte[] token_key = ASCIIEncoding.ASCII.GetBytes(token);
                byte[] token_byte2 = new byte[token_byte.Length + content.Length];

                Array.Copy(token_byte, 0, token_byte2, 0, token_byte.Length);
                Array.Copy(content, 0, token_byte2, token_byte.Length, content.Length);

                byte[] token_byte3 = tools.Encrypt3DES(token_byte2, aes_key);

                byte[] token_byte4 = new byte[token_key.Length + token_byte3.Length];

                Array.Copy(token_key, 0, token_byte4, 0, token_key.Length);
                Array.Copy(token_byte3, 0, token_byte4, token_key.Length, token_byte3.Length);

                return tools.EncodeBase64Frombyte(token_byte4);
            }
            else
            {
                tools.AddLog("Data length ==" + _length);
                tools.AddLog(data);
                // CMD_FORBIDDEN and CMD_REGISTER are only Base64-encoded and never encrypted, so
                // showRegister and showForbidden can pass a placeholder token. Every other command
                // goes to the default branch and is encrypted under aes_key.
                switch (command)
                {
                    case (int)ProtocolType.CMD_FORBIDDEN://CMD_FORBIDDEN
                    case (int)ProtocolType.CMD_REGISTER://CMD_REGISTER
                        byte[] byte_token = UTF8Encoding.UTF8.GetBytes(data);
                        // When content is present it follows the 56-byte header directly; its size
                        // is already recorded in the length field.
                        if (content != null)
                        {
                            byte[] byte_token2 = new byte[byte_token.Length + content.Length];
                            Array.Copy(byte_token, 0, byte_token2, 0, byte_token.Length);
                            Array.Copy(content, 0, byte_token2, byte_token.Length, content.Length);

                            return tools.EncodeBase64Frombyte(byte_token2);
                        }
                        return tools.EncodeBase64Frombyte(byte_token);
                    default:

                        // Header and content are encrypted as a single block, so the receiver must
                        // decrypt the whole packet before it can read any header field.
                        byte[] byte_token0 = UTF8Encoding.UTF8.GetBytes(data);
                        if (content != null)
                        {
                            byte[] byte_token2 = new byte[byte_token0.Length + content.Length];
                            Array.Copy(byte_token0, 0, byte_token2, 0, byte_token0.Length);
                            Array.Copy(content, 0, byte_token2, byte_token0.Length, content.Length);

                            return tools.EncodeBase64Frombyte(tools.Encrypt3DES(byte_token2, aes_key));
                        }
                        return tools.EncodeBase64Frombyte(tools.Encrypt3DES(byte_token0, aes_key));
                }
            }
        }

        //设备注册
        public static object RegisterDevice(string data)
        {
            // Expects Base64 text that decodes to at least 80 bytes: four 20-byte NUL-padded ASCII
            // fields at offsets 0, 20, 40 and 60. Shorter input makes Array.Copy throw. The
            // payload is not decrypted, which matches the unencrypted CMD_REGISTER packets that
            // joinCommand builds.
            byte[] RegisterBuf = tools.DecodeBase64(data);
            tools.AddLog(data);
            Int32 len1;
            len1 = 20;
            // One 20-byte buffer is reused for all four fields; each copy overwrites all 20 bytes,
            // so no data from an earlier field carries over.
            byte[] readBuffer = new byte[len1];

            System.Collections.Generic.Dictionary<string, string> dicUser = new System.Collections.Generic.Dictionary<string, string>();

            Array.Copy(RegisterBuf, 0, readBuffer, 0, len1);
            dicUser.Add("serial_number", ASCIIEncoding.ASCII.GetString(readBuffer).Replace("\0", ""));

            Array.Copy(RegisterBuf, 20, readBuffer, 0, len1);
            dicUser.Add("model", ASCIIEncoding.ASCII.GetString(readBuffer).Replace("\0", ""));

            Array.Copy(RegisterBuf, 40, readBuffer, 0, len1);
            dicUser.Add("firmware", ASCIIEncoding.ASCII.GetString(readBuffer).Replace("\0", ""));

            Array.Copy(RegisterBuf, 60, readBuffer, 0, len1);
            dicUser.Add("protocol", ASCIIEncoding.ASCII.GetString(readBuffer).Replace("\0", ""));

            tools.AddLog("serial_number = " + dicUser["serial_number"] + " " + dicUser["model"]
               + " " + dicUser["firmware"] + " " + dicUser["protocol"]);

            // The dictionary is returned typed as object, so callers have to cast it back to
            // Dictionary<string, string>.
            return dicUser;
        }


        //命令解析函数
        //[in] token(会话ID)  data(数据)
        public static object explodeCommand(string token, string data)
        {
            string aes_key = tools.SHA1(Cloud_Type + token, UTF8Encoding.UTF8).Substring(16, 8).ToLower();

            // Base64-decodes and then decrypts with the key derived from this token, the same
            // derivation joinCommand uses when building a packet.
            byte[] _out = tools.Decrypt3DES(tools.DecodeBase64(data), aes_key);

            // ASCII decoding yields one character per byte, so the character offsets used below
            // equal byte offsets in _out. The content itself is taken from the raw bytes, not from
            // this string.
            data = ASCIIEncoding.ASCII.GetString(_out);
            // Fewer than 56 characters means the header is incomplete. The method then returns a
            // boxed false rather than a dictionary, so callers must check the type before casting.
            if (data.Length < 56)
            {
                return false;
            }

            // Fields keep their padding; for example, device_id is still 32 characters with
            // leading spaces. Characters 44–47, where joinCommand writes nexttime, are not
            // extracted.
            System.Collections.Generic.Dictionary<string, string> dicUser = new System.Collections.Generic.Dictionary<string, string>();

            // { "device_id" device-sn-（32bytes）	数据包所属目标设备的设备序列号
            dicUser.Add("device_id", data.Substring(0, 32));
            // "id" 数据包的自定义唯一 ID（8bytes）	此标识号备用，用户可设置为任意自定义值
            dicUser.Add("id", data.Substring(32, 8));
            // "command" 数据包的命令代码 (4bytes)	指明数据包要执行的业务命令代码
            dicUser.Add("command", data.Substring(40, 4));
            // "length" data- 命令内容数据长度(8bytes)	指明数据包中命令携带的内容数据的长度
            dicUser.Add("length", data.Substring(48, 8));

            // Content is returned as an uppercase hex string without dashes, e.g. bytes 1F 90 →
            // "1F90", which is the form string16tobytes and the *Device parsers take. The declared
            // length field is logged but not compared with the actual byte count.
            if (_out.Length - 56 > 0)
            {
                byte[] data_ = new byte[(_out.Length - 56)];
                Array.Copy(_out, 56, data_, 0, (_out.Length - 56));
                string user_key = BitConverter.ToString(data_, 0).Replace("-", "");
                dicUser.Add("content", user_key);
                tools.AddLog("explodeCommand end  Length=" + dicUser["length"]+ "  data length" + _out.Length.ToString());
            }
            else
            {
                // With no bytes after the header, content is "", which every *Device parser turns
                // into an empty result.
                dicUser.Add("content", "");
            }

            return dicUser;
        }

        //设备命令0x1是登入命令（用户设置有AES密码请求）
        //返回登录数据
        //[in] data 数据	服务端返回的数据
        public static object LoginDevice(string data)
        {
            // Takes a hex string and accepts exactly 80 hex characters (40 bytes), split into two
            // 20-byte NUL-padded ASCII fields, username and dpassword. Any other length returns a
            // boxed false.
            byte[] LoginDeviceBuf = string16tobytes(data);
            if (data.Length != 80)
            {
                return false;
            }

            System.Collections.Generic.Dictionary<string, string> dicUser = new System.Collections.Generic.Dictionary<string, string>();

            Int32 len1;
            len1 = 20;
            byte[] readBuffer = new byte[len1];

            Array.Copy(LoginDeviceBuf, 0, readBuffer, 0, len1);
            dicUser.Add("username", ASCIIEncoding.ASCII.GetString(readBuffer).Replace("\0", ""));

            Array.Copy(LoginDeviceBuf, 20, readBuffer, 0, len1);
            dicUser.Add("dpassword", ASCIIEncoding.ASCII.GetString(readBuffer).Replace("\0", ""));
            tools.AddLog("usename : " + dicUser["username"].ToString());
            return dicUser;
        }

        //读取网络配置信息
        //1003  
        public static object NetworkDevice(string data)
        {
            // Accepts hex whose length is a non-zero multiple of 56 characters, i.e. one or more
            // 28-byte entries; anything else returns a boxed false. On success it returns an array
            // of dictionaries typed as object.
            if (data.Length % 56 != 0 || data.Length == 0)
            {
                return false;
            }
            tools.AddLog("-------NetworkDevice--------" + data.Length.ToString());

            byte[] NetworkDeviceBuf = string16tobytes(data);
            Int32 case_size = 28;//格子 
            byte[] readBuffer = new byte[case_size];

            // Example: 112 hex characters → 112 / 2 / 28 = 2 entries.
            Int32 netCount = data.Length / 2 / case_size;
            System.Collections.Generic.Dictionary<string, string>[] dit_list = new System.Collections.Generic.Dictionary<string, string>[netCount];
            Int32 i = 0;
            for (i = 0; i < netCount; i++)
            {
                Array.Copy(NetworkDeviceBuf, i * case_size, readBuffer, 0, case_size);
                dit_list[i] = new System.Collections.Generic.Dictionary<string, string>();

                // Entry layout: byte 0 internet flag, 1–4 IP, 5–8 netmask, 9–14 MAC, 15–18
                // gateway, 19–22 server IP, 23 remote, 24–25 port, 26 comm method, 27 DHCP flag.
                // Addresses are printed as dotted decimals.
                dit_list[i].Add("internet", (readBuffer[0] & 0xff).ToString());
                dit_list[i].Add("ipaddress", (readBuffer[1] & 0xff).ToString() + "." + (readBuffer[2] & 0xff).ToString() + "."
                        + (readBuffer[3] & 0xff).ToString() + "." + (readBuffer[4] & 0xff).ToString());
                dit_list[i].Add("netmask", (readBuffer[5] & 0xff).ToString() + "." + (readBuffer[6] & 0xff).ToString() + "."
                        + (readBuffer[7] & 0xff).ToString() + "." + (readBuffer[8] & 0xff).ToString());
                byte[] tmp = new byte[6];
                Array.Copy(readBuffer, 9, tmp, 0, 6);
                // The MAC becomes 12 uppercase hex digits without separators, e.g. 00 1A 2B 3C 4D
                // 5E → "001A2B3C4D5E".
                dit_list[i].Add("mac", System.BitConverter.ToString(tmp, 0).Replace("-", string.Empty).ToUpper());
                dit_list[i].Add("gateway", (readBuffer[15] & 0xff).ToString() + "." + (readBuffer[16] & 0xff).ToString() + "."
                        + (readBuffer[17] & 0xff).ToString() + "." + (readBuffer[18] & 0xff).ToString());
                dit_list[i].Add("serverip", (readBuffer[19] & 0xff).ToString() + "." + (readBuffer[20] & 0xff).ToString() + "."
                        + (readBuffer[21] & 0xff).ToString() + "." + (readBuffer[22] & 0xff).ToString());
                dit_list[i].Add("remote", readBuffer[23].ToString());
                // The port is big-endian: bytes 1F 90 → 0x1F90 = 8080.
                dit_list[i].Add("port", ((readBuffer[24] << 8) + readBuffer[25]).ToString());
                dit_list[i].Add("comm_method", readBuffer[26].ToString());
                dit_list[i].Add("dhcp", (readBuffer[27] & 0xff).ToString());
                tools.AddLog(dit_list[i]["internet"] + " " + dit_list[i]["ipaddress"] + " " + dit_list[i]["netmask"] + " " + dit_list[i]["mac"] + " "
                    + dit_list[i]["serverip"] + " " + dit_list[i]["gateway"] + " " + dit_list[i]["dhcp"] + " " + dit_list[i]["serverip"] + " "
                    + dit_list[i]["remote"] + " " + dit_list[i]["port"] + " " + dit_list[i]["comm_method"]);
            }

            return dit_list;
        }
        /// <summary>
        /// Parses only the first 368-byte fingerprint record: a 28-byte big-endian UTF-16 ID, one
        /// byte stored as temp_id, then 676 hex characters (338 bytes) of template starting at byte
        /// 29. The length must be a non-zero multiple of 736 characters, otherwise an empty
        /// dictionary comes back. Any later records are ignored, and sign is always "1".
        /// </summary>
        public static Dictionary<string, string> EnrollFinger_Old(string data)
        {
            Dictionary<string, string> dit2 = new Dictionary<string, string>();
            Int32 ids_num = 28, pos = 368;
            if (data.Length % (pos * 2) != 0 || data.Length == 0)
            {
                return dit2;
            }
            byte[] FingerBuff2 = string16tobytes(data);
            byte[] readBuffer = new byte[pos];

            Array.Copy(FingerBuff2, 0, readBuffer, 0, pos);
            dit2.Add("idd", byte_to_unicode_string(ids_num, readBuffer));
            dit2.Add("sign", Convert.ToString(1));
            dit2.Add("temp_id", readBuffer[ids_num].ToString());
            // (28 + 1) × 2 = 58 turns byte offset 29 into a hex-character offset, because the
            // template is cut from the hex text rather than from the byte buffer.
            dit2.Add("template", data.Substring((ids_num + 1) * 2, 676));
            return dit2;
        }
        /// <summary>
        /// Parses the same way as EnrollFinger_Old, and additionally logs the template text.
        /// </summary>
        public static Dictionary<string, string> EnrollFinger(string data)
        {
            Dictionary<string, string> dit2 = new Dictionary<string, string>();
            Int32 ids_num = 28, pos = 368;
            if (data.Length % (pos * 2) != 0 || data.Length == 0)
            {
                return dit2;
            }
            byte[] FingerBuff = string16tobytes(data);
            byte[] readBuffer = new byte[pos];

            Array.Copy(FingerBuff, 0, readBuffer, 0, pos);
            dit2.Add("idd", byte_to_unicode_string(ids_num, readBuffer));
            dit2.Add("sign", Convert.ToString(1));
            dit2.Add("temp_id", readBuffer[ids_num].ToString());
            dit2.Add("template", data.Substring((ids_num + 1) * 2, 676));
            tools.AddLog(dit2["template"]);
            return dit2;
        }

        //获得考勤记录  3001\3002\3003
        //[in] data 数据	服务端返回的数据
        public static System.Collections.Generic.Dictionary<string, string>[] RecordDevice(string data)
        {
            tools.AddLog("-----------------------------------------------RecordDevice---------------------------------------" + data.Length.ToString());

            // Records are 40 bytes (80 hex characters). The input is accepted if its length is a
            // multiple of 80, or a multiple of 80 plus 16 characters for an 8-byte trailer. Empty
            // input, a lone 16-character trailer or any other length yields an empty array.
            bool flage = false;
            Int32 case_size = 40;//格子 
            Int32 case_ids = 28;
            if (data.Length - 16 == 0 || data.Length == 0 || (data.Length % (case_size * 2) != 0 && ((data.Length - 16) % (case_size * 2)) != 0))
            {
                return new System.Collections.Generic.Dictionary<string, string>[0];
            }
            // Example: 176 characters → 176 − 16 = 160 = 2 × 80, so a trailer is present. Since 16
            // is not a multiple of 80, no length can match both forms.
            if ((data.Length - 16) % (case_size * 2) == 0)
            {
                flage = true;
            }

            // Integer division drops the trailer: 176 / 2 / 40 = 2 records, because its 8 bytes
            // are less than one record.
            Int32 RecordCount = data.Length / 2 / case_size;
            byte[] RecordDeviceBuf = string16tobytes(data);
            System.Collections.Generic.Dictionary<string, string>[] list = new System.Collections.Generic.Dictionary<string, string>[RecordCount];

            Int32 i = 0;
            byte[] readBuffer = new byte[case_size];
            byte[] data_emp_id;

            for (i = 0; i < RecordCount; i++)
            {
                Array.Copy(RecordDeviceBuf, i * case_size, readBuffer, 0, case_size);
                list[i] = new System.Collections.Generic.Dictionary<string, string>();

                // Record layout: bytes 0–27 ID, 28–31 check time, 32 checktype, 33 worktype. Bytes
                // 34–39 are not read.
                list[i].Add("idd", byte_to_unicode_string(case_ids, readBuffer));

                var time = new DateTime(2000, 1, 2);
                // The check time is a big-endian count of seconds from 2000-01-02 00:00:00. The
                // UInt32 cast keeps values with the top bit set positive. Example: 00 00 0E 10 =
                // 3600 → "2000-01-02 01:00:00".
                DateTime dt = time.AddSeconds((UInt32)(readBuffer[case_ids] << 24 | readBuffer[case_ids + 1] << 16 | readBuffer[case_ids + 2] << 8 | readBuffer[case_ids + 3]));

                list[i].Add("checktime", dt.ToString("yyyy-MM-dd HH:mm:ss"));
                list[i].Add("checktype", readBuffer[case_ids + 4].ToString());
                list[i].Add("worktype", readBuffer[case_ids + 5].ToString());
                // The last 4 bytes of the buffer are ASCII digits read as cur_soap_num, and the 4
                // before them as tot_soap_num, with leading zeros trimmed: a trailer "00050002"
                // gives tot "5" and cur "2". An all-zero field trims to "". num_in_soap is the
                // 1-based position in this packet, and every record carries the same trailer
                // values.
                if (flage)
                {
                    data_emp_id = new byte[4];
                    Array.Copy(RecordDeviceBuf, RecordDeviceBuf.Length - 4, data_emp_id, 0, 4);
                    list[i].Add("cur_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));
                    System.Array.Copy(RecordDeviceBuf, RecordDeviceBuf.Length - 8, data_emp_id, 0, 4);
                    list[i].Add("tot_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));

                    list[i].Add("num_in_soap", (i + 1).ToString());
                    tools.AddLog((list[0])["cur_soap_num"] + "   " + list[0]["tot_soap_num"] + "    " + list[0]["num_in_soap"]);
                }
                tools.AddLog("i = " + i.ToString() + "/" + RecordCount.ToString() + "  id =" + list[i]["idd"] + "  checktime =" + list[i]["checktime"]
                    + "checktype =" + list[i]["checktype"] + "worktype =" + list[i]["worktype"]);
            }

            return list;
        }

        //获取员工信息  2001 2002 2003
        //[in] data 数据	服务端返回的数据
        public static System.Collections.Generic.Dictionary<string, string>[] EmployeeDevice(string data)
        {
            tools.AddLog("--------------------------------------EmployeeDevice---------------------------------------------" + data.Length.ToString());

            // Records are 72 bytes (144 hex characters), with the same optional 16-character
            // trailer and the same empty-array cases as RecordDevice.
            bool flage = false;
            Int32 case_size = 72;//格子 
            Int32 case_ids = 28;
            if (data.Length - 16 == 0 || data.Length == 0 || (data.Length % (case_size * 2) != 0 && ((data.Length - 16) % (case_size * 2)) != 0))
            {
                return new System.Collections.Generic.Dictionary<string, string>[0];
            }

            if ((data.Length - 16) % (case_size * 2) == 0)
            {
                flage = true;
            }

            // Example: 160 characters → 160 − 16 = 144, so a trailer is present, and 160 / 2 / 72
            // = 1 employee.
            Int32 UserCount = data.Length / 2 / case_size;
            byte[] ExportEmpBuf = string16tobytes(data);
            System.Collections.Generic.Dictionary<string, string>[] list = new System.Collections.Generic.Dictionary<string, string>[UserCount];

            Int32 i = 0, j;
            byte[] readBuffer = new byte[case_size];
            byte[] data_emp_id;
            tools.AddLog(UserCount.ToString());

            for (i = 0; i < UserCount; i++)
            {
                Array.Copy(ExportEmpBuf, i * case_size, readBuffer, 0, case_size);
                list[i] = new System.Collections.Generic.Dictionary<string, string>();
                list[i].Add("idd", byte_to_unicode_string(case_ids, readBuffer));
                // FF FF FF in bytes 28–30 means no password. Otherwise the high nibble of byte 28
                // is the digit count and the remaining 20 bits are the value, zero-padded back to
                // that count: 40 00 7B → count 4, value 123 → "0123". This restores the leading
                // zeros that a plain number loses.
                if (readBuffer[case_ids] == 0xff && readBuffer[case_ids + 1] == 0xff && readBuffer[case_ids + 2] == 0xff)
                {
                    list[i].Add("passd", "");
                }
                else
                {
                    Int32 passd_tem = readBuffer[case_ids] >> 4;
                    list[i].Add("passd", (((readBuffer[case_ids] & 0x0f) << 16) | ((readBuffer[case_ids + 1] & 0xff) << 8) | (readBuffer[case_ids + 2] & 0xff)).ToString().PadLeft(passd_tem, '0'));
                }

                // All-FF bytes 31–34 mean no card. Otherwise the bytes are read big-endian into a
                // signed Int32, so a value with the top bit set prints as negative, which matches
                // the Int32 that setEmployee parses.
                if (readBuffer[case_ids + 3] == 0xff && readBuffer[case_ids + 4] == 0xff && readBuffer[case_ids + 5] == 0xff && readBuffer[case_ids + 6] == 0xff)
                {
                    list[i].Add("cardid", "");
                }
                else
                {
                    list[i].Add("cardid", ((readBuffer[case_ids + 3] << 24) | (readBuffer[case_ids + 4] << 16) | (readBuffer[case_ids + 5] << 8) | readBuffer[case_ids + 6]).ToString());
                }

                // The name occupies bytes 35–54 as little-endian UTF-16 (up to 10 characters),
                // unlike the big-endian ID. Copying stops at the first 00 00 pair, and any NULs
                // left over are stripped after decoding.
                byte[] name_arry = new byte[20];
                for (j = 0; j < 20; j += 2)
                {
                    name_arry[j + 1] = readBuffer[j + case_ids + 8];
                    name_arry[j] = readBuffer[j + case_ids + 7];

                    if (name_arry[j] == 0x0 && name_arry[j + 1] == 0x0)
                    {
                        break;
                    }
                }
                list[i].Add("name", System.Text.UnicodeEncoding.Unicode.GetString(name_arry).Replace("\0", ""));
                // Byte 55 is the department, 56 the group, 58–59 fingersign (big-endian) and 60
                // the admin flag. Byte 57 is not read here.
                list[i].Add("deptid", readBuffer[case_ids + 27].ToString());
                list[i].Add("group_id", readBuffer[case_ids + 28].ToString());
                list[i].Add("fingersign", (readBuffer[case_ids + 30] << 8 | readBuffer[case_ids + 31]).ToString());
                list[i].Add("is_admin", readBuffer[case_ids + 32].ToString());

                //time 起始时间戳
                var time = new DateTime(2000, 1, 2);
                // The start time comes from bytes 61–64 and the end time from bytes 65–68, both as
                // big-endian seconds since 2000-01-02 00:00:00.
                DateTime dt = time.AddSeconds((UInt32)(readBuffer[case_ids + 33] << 24 | readBuffer[case_ids + 34] << 16 | readBuffer[case_ids + 35] << 8 | readBuffer[case_ids + 36]));
                list[i].Add("starttime", dt.ToString("yyyy-MM-dd HH:mm:ss"));
                DateTime dt2 = time.AddSeconds((UInt32)(readBuffer[case_ids + 37] << 24 | readBuffer[case_ids + 38] << 16 | readBuffer[case_ids + 39] << 8 | readBuffer[case_ids + 40]));
                list[i].Add("endtime", dt2.ToString("yyyy-MM-dd HH:mm:ss"));


                tools.AddLog("idd =" + list[i]["idd"] + "  name = " + list[i]["name"] + "  card  = " + list[i]["cardid"]+ " " + list[i]["deptid"] + " " + list[i]["group_id"] + " " + list[i]["fingersign"] + " " + list[i]["is_admin"] + list[i]["starttime"] + "  " + list[i]["endtime"]);

                // The trailer fields are read exactly as in RecordDevice and repeated on every
                // employee in the packet.
                if (flage)
                {
                    data_emp_id = new byte[4];
                    Array.Copy(ExportEmpBuf, ExportEmpBuf.Length - 4, data_emp_id, 0, 4);
                    list[i].Add("cur_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));
                    System.Array.Copy(ExportEmpBuf, ExportEmpBuf.Length - 8, data_emp_id, 0, 4);
                    list[i].Add("tot_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));

                    list[i].Add("num_in_soap", (i + 1).ToString());
                }
            }
            return list;
        }

        //获取指纹  2031 2032 2033 2034
        //[in] data 数据	服务端返回的数据
        public static System.Collections.Generic.Dictionary<string, string>[] FingerDevice(string data)
        {
            tools.AddLog("-------FingerDevice--------" + data.Length.ToString());
            // Records are 368 bytes (736 hex characters): ID in bytes 0–27, temp_id at byte 28,
            // then a 338-byte template. Length checks and trailer handling match RecordDevice.
            bool flage = false;
            Int32 case_size = 368;//格子 
            Int32 case_ids = 28;

            if (data.Length - 16 == 0 || data.Length == 0 || (data.Length % (case_size * 2) != 0 && ((data.Length - 16) % (case_size * 2)) != 0))
            {
                return new System.Collections.Generic.Dictionary<string, string>[0];
            }

            if ((data.Length - 16) % (case_size * 2) == 0)
            {
                flage = true;
            }

            Int32 FingerCount = data.Length / 2 / case_size;
            byte[] FingerBuff = string16tobytes(data);

            System.Collections.Generic.Dictionary<string, string>[] list = new System.Collections.Generic.Dictionary<string, string>[FingerCount];

            Int32 i = 0;
            byte[] readBuffer = new byte[case_size];
            byte[] data_emp_id;


            for (i = 0; i < FingerCount; i++)
            {
                Array.Copy(FingerBuff, i * case_size, readBuffer, 0, case_size);
                list[i] = new System.Collections.Generic.Dictionary<string, string>();

                list[i].Add("idd", byte_to_unicode_string(case_ids, readBuffer));

                list[i].Add("sign", Convert.ToString(1));
                list[i].Add("temp_id", readBuffer[case_ids].ToString());
                // Record i starts at hex offset i × 736, and +58 skips the ID and temp_id. For i =
                // 1: 736 + 58 = 794, from which 676 characters are taken.
                list[i].Add("template", data.Substring(i * case_size * 2 + (case_ids + 1) * 2, 676));
                if (flage)
                {
                    data_emp_id = new byte[4];
                    Array.Copy(FingerBuff, FingerBuff.Length - 4, data_emp_id, 0, 4);
                    list[i].Add("cur_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));
                    System.Array.Copy(FingerBuff, FingerBuff.Length - 8, data_emp_id, 0, 4);
                    list[i].Add("tot_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));

                    list[i].Add("num_in_soap", (i + 1).ToString());
                }
                tools.AddLog("-------FingerDevice--------" + list[i]["idd"] + " temp_id  " + list[i]["temp_id"]);
            }
            return list;
        }

        //写入设备的日期时间
        //[in] data(data=YEAR + MONTH + DAY + HOUR + MINUTE + SECOND)
        public static byte[] setDeviceDateTime(System.Collections.Generic.Dictionary<string, string> data)
        {
            // Packs 6 bytes: year offset from 2000, month, day, hour, minute, second. Missing keys
            // count as 0, and no calendar validation is done.
            byte[] pos = new byte[6];

            Int32 year = Convert.ToInt32(data.ContainsKey("year") ? data["year"] : "0");
            byte month = Convert.ToByte(data.ContainsKey("month") ? data["month"] : "0");
            byte day = Convert.ToByte(data.ContainsKey("day") ? data["day"] : "0");
            byte hour = Convert.ToByte(data.ContainsKey("hour") ? data["hour"] : "0");
            byte minute = Convert.ToByte(data.ContainsKey("minute") ? data["minute"] : "0");
            byte second = Convert.ToByte(data.ContainsKey("second") ? data["second"] : "0");

            // Years from 2000 on are reduced (2024 → 24); smaller years are stored unchanged. Any
            // result outside 0–255 makes Convert.ToByte throw OverflowException.
            if (year >= 2000)
            {
                year -= 2000;
            }

            pos[0] = Convert.ToByte(year);
            pos[1] = month;
            pos[2] = day;
            pos[3] = hour;
            pos[4] = minute;
            pos[5] = second;

            return pos;
        }


        //读取全部员工记录：
        //用途:读取设备中所有员工在start到start + limit之间的信息
        //[in] start	 从第start条开始读取
        //[in] limit	 总共读取limit条	
        public static byte[] getAllEmployee(string start, string limit)
        {
            // The content is start and limit as zero-padded 8-digit decimal text, e.g. start "1"
            // and limit "50" → "0000000100000050", which is 16 bytes. PadLeft does not truncate,
            // so longer inputs make the content longer.
            string _out = "";

            _out = start.PadLeft(8, '0') + limit.PadLeft(8, '0');

            return System.Text.Encoding.Default.GetBytes(_out);
        }


        //删除全部员工：
        //用途:删除设备中所有员工在start到start + limit之间的信息
        //[in] start	 从第start条开始读取
        //[in] limit	 总共读取limit条	
        public static byte[] DelAllEmployee(string start, string limit)
        {
            // Uses the same 16-character start/limit format as getAllEmployee.
            string _out = "";

            _out = start.PadLeft(8, '0') + limit.PadLeft(8, '0');

            return System.Text.Encoding.Default.GetBytes(_out);
        }

        //获取员工信息
        //[in] idd 员工ID 	1 ~ 999999
        public static byte[] getEmployee(string idd)
        {
            //长度是28个字节，属性：string，字符集：Unicode，说明：员工编号

            Int32 ids_num = 28;
            // Returns a 28-byte big-endian UTF-16 ID field holding up to 14 characters: "12" → 00
            // 31 00 32 followed by zeros. An empty idd yields all zeros rather than an error.
            byte[] pos = new byte[ids_num];//
            if (idd == string.Empty)
            {
                return pos;
            }

            string_to_my_unicodebyte(ids_num, pos, idd);

            return pos;
        }

        //写入员工信息
        //[in] idd 员工ID 	1 ~ 999999
        //[in] cardid 员工卡号 32位整数(有卡的版本才能有)
        public static byte[] setEmployee(System.Collections.Generic.Dictionary<string, string> data)
        {
            // Builds one 72-byte employee record. Without an "idd" key an all-zero record is
            // returned. Other keys fall back to: no password, no card, empty name, department 0,
            // group 1, identity type 6, admin flag 64.
            Int32 case_size = 72;//格子 

            Int32 pos = 28;
            byte[] posbuf = new byte[case_size];

            if (!data.ContainsKey("idd"))
            {
                return posbuf;
            }

            string idd = data["idd"];
            string passd = data.ContainsKey("passd") ? data["passd"] : "";
            string cardid = data.ContainsKey("cardid") ? data["cardid"] : "";
            string name = data.ContainsKey("name") ? data["name"] : "";
            string deptid = data.ContainsKey("deptid") ? data["deptid"] : "0";
            string is_admin = data.ContainsKey("is_admin") ? data["is_admin"] : "64";
            string group_id = data.ContainsKey("group_id") ? data["group_id"] : "1";
            string identity_type = data.ContainsKey("identity_type") ? data["identity_type"] : "6";
            string fingersign = "0";

            // The ID fills bytes 0–27 as big-endian UTF-16, the same field getEmployee and the
            // parsers use.
            string_to_my_unicodebyte(pos, posbuf, idd);

            // An empty password is written as 00 00 FF.
            if (string.Empty == passd)
            {
                posbuf[pos] = 0;
                posbuf[pos + 1] = 0;
                posbuf[pos + 2] = 0xff;
            }
            else
            {
                // Packs the digit count into the high nibble and the value into the low 20 bits,
                // the inverse of EmployeeDevice's decoding. For "0123": value 123, count 4 → byte
                // 28 = (4 << 4) + (123 >> 16) = 0x40, then 0x00 and 0x7B. Convert.ToInt32 throws
                // on non-numeric text.
                Int32 idd1 = Convert.ToInt32(passd);
                Int32 idd0 = (passd.Length << 4) + (idd1 >> 16); ;
                ushort idd2 = (ushort)(idd1 & 0xffff);
                posbuf[pos] = (byte)(idd0 & 0xff);
                posbuf[pos + 1] = (byte)((idd2 >> 8) & 0xff);
                posbuf[pos + 2] = (byte)(idd2 & 0xff);
            }

            // No card is written as FF FF FF FF, which EmployeeDevice reads back as an empty
            // cardid.
            if (string.Empty == cardid)
            {
                posbuf[pos + 3] = 0xff;
                posbuf[pos + 4] = 0xff;
                posbuf[pos + 5] = 0xff;
                posbuf[pos + 6] = 0xff;
            }
            else
            {
                // BitConverter.GetBytes uses host order, little-endian on common platforms, so
                // taking the bytes in reverse stores the card big-endian: 305419896 (0x12345678) →
                // 12 34 56 78.
                byte[] datatemp = System.BitConverter.GetBytes(Convert.ToInt32(cardid));
                posbuf[pos + 3] = datatemp[3];
                posbuf[pos + 4] = datatemp[2];
                posbuf[pos + 5] = datatemp[1];
                posbuf[pos + 6] = datatemp[0];
            }

            // The name is cut to 10 UTF-16 units, i.e. 20 bytes at 35–54, so it cannot run into
            // the department byte at 55.
            if (name.Length > 10) name = name.Substring(0, 10);
            byte[] name_pos = System.Text.Encoding.Unicode.GetBytes(name);
            Array.Copy(name_pos, 0, posbuf, pos + 7, name_pos.Length);

            // Bytes 55–57 take department, group and identity type. Each string must parse to
            // 0–255, or Convert.ToByte throws.
            posbuf[pos + 27] = Convert.ToByte(deptid);
            posbuf[pos + 28] = Convert.ToByte(group_id);
            posbuf[pos + 29] = Convert.ToByte(identity_type);


            // fingersign is always "0", so bytes 58–59 are zero. Byte 60 takes the admin flag, and
            // bytes 61–62 are set to 0x20.
            byte[] datatemp2 = System.BitConverter.GetBytes(Convert.ToInt16(fingersign));
            posbuf[pos + 30] = datatemp2[1];
            posbuf[pos + 31] = datatemp2[0];
            posbuf[pos + 32] = Convert.ToByte(is_admin);
            posbuf[pos + 33] = 0x20;
            posbuf[pos + 34] = 0x20;

            //start_time
            DateTime timeStart = DateTime.ParseExact(data.ContainsKey("starttime") ? data["starttime"] : "2000-01-02 00:00:00", "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            // Times must match "yyyy-MM-dd HH:mm:ss", or ParseExact throws FormatException. Each
            // is stored as big-endian seconds since 2000-01-02 00:00:00, start at bytes 63–66 and
            // end at 67–70. Example: "2000-01-03 00:00:00" → 86400 → 00 01 51 80.
            DateTime timeEnd = DateTime.ParseExact(data.ContainsKey("endtime") ? data["endtime"] : "2100-01-02 00:00:00", "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
            var timeInt = new DateTime(2000, 1, 2);
            Int32 timeint;
            TimeSpan span = timeStart - timeInt;
            timeint = (Int32)span.TotalSeconds;
            posbuf[pos + 35] = (byte)((timeint >> 24) & 0xFF);
            posbuf[pos + 36] = (byte)((timeint >> 16) & 0xFF);
            posbuf[pos + 37] = (byte)((timeint >> 8) & 0xFF);
            posbuf[pos + 38] = (byte)((timeint) & 0xFF);
            //end_time
            timeint = (Int32)(timeEnd - timeInt).TotalSeconds;
            posbuf[pos + 39] = (byte)((timeint >> 24) & 0xFF);
            posbuf[pos + 40] = (byte)((timeint >> 16) & 0xFF);
            posbuf[pos + 41] = (byte)((timeint >> 8) & 0xFF);
            posbuf[pos + 42] = (byte)((timeint) & 0xFF);

            return posbuf;
        }

        //获取考勤记录 3001\3002\3003
        //[in] data 数据	服务端返回的数据
        public static System.Collections.Generic.Dictionary<string, string>[] RecordDevice_Old(string data)
        {
            // Older 16-byte record layout: bytes 0–4 a big-endian numeric ID, 5–8 check time in
            // seconds since 2000-01-02, 9 checktype, 10 worktype. The length must be a non-zero
            // multiple of 32 hex characters, optionally plus a 16-character trailer read as in
            // RecordDevice.
            bool flage = false;
            if (data.Length == 0 || (data.Length % (2 * 16) != 0 && ((data.Length - 16) % (2 * 16)) != 0))
            {
                return new System.Collections.Generic.Dictionary<string, string>[0];
            }
            if ((data.Length - 16) % (2 * 16) == 0)
            {
                flage = true;
            }

            // Example: 48 characters → 48 − 16 = 32, so a trailer is present, and 48 / 2 / 16 = 1
            // record. The 8-byte trailer is half a record, so integer division drops it. A lone
            // 16-character trailer passes the check but gives 0 records.
            Int32 RecordCount = data.Length / 2 / 16;
            byte[] RecordDeviceBuf = string16tobytes(data);

            System.Collections.Generic.Dictionary<string, string>[] list = new System.Collections.Generic.Dictionary<string, string>[RecordCount];
            Int32 i = 0, j;
            byte[] readBuffer = new byte[16];
            byte[] data_emp_id;


            for (i = 0; i < RecordCount; i++)
            {
                Array.Copy(RecordDeviceBuf, i * 16, readBuffer, 0, 16);
                list[i] = new System.Collections.Generic.Dictionary<string, string>();
                data_emp_id = new byte[8];

                // The five ID bytes are reversed into the low end of a zeroed 8-byte buffer for
                // BitConverter on a little-endian host: 00 00 00 30 39 → 12345.
                for (j = 0; j < 5; j++)
                {
                    data_emp_id[4 - j] = readBuffer[j];
                }
                list[i].Add("idd", BitConverter.ToInt64(data_emp_id, 0).ToString());

                var time = new DateTime(2000, 1, 2);
                DateTime dt = time.AddSeconds((UInt32)(readBuffer[5] << 24 | readBuffer[6] << 16 | readBuffer[7] << 8 | readBuffer[8]));

                list[i].Add("checktime", dt.ToString("yyyy-MM-dd HH:mm:ss"));
                list[i].Add("checktype", readBuffer[9].ToString());
                list[i].Add("worktype", readBuffer[10].ToString());
                if (flage)
                {
                    data_emp_id = new byte[4];
                    Array.Copy(RecordDeviceBuf, RecordDeviceBuf.Length - 4, data_emp_id, 0, 4);
                    list[i].Add("cur_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));
                    System.Array.Copy(RecordDeviceBuf, RecordDeviceBuf.Length - 8, data_emp_id, 0, 4);
                    list[i].Add("tot_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));

                    list[i].Add("num_in_soap", (i + 1).ToString());
                }
            }

            return list;
        }

        //获取员工信息
        //[in] data 数据	服务端返回的数据
        public static System.Collections.Generic.Dictionary<string, string>[] EmployeeDevice_Old(string data)
        {
            // 40-byte layout: 0–4 ID, 5–7 password (same nibble scheme as EmployeeDevice), 8–11
            // card (all FF = none), 12–31 name in little-endian UTF-16, 32 department, 33 group,
            // 35–36 fingersign, 37 admin flag. There are no validity times. Length rules mirror
            // RecordDevice_Old, with 80-character records.
            bool flage = false;
            if (data.Length == 0 || (data.Length % (2 * 40) != 0 && ((data.Length - 16) % (2 * 40)) != 0))
            {
                return new System.Collections.Generic.Dictionary<string, string>[0];
            }

            if ((data.Length - 16) % (2 * 40) == 0)
            {
                flage = true;
            }

            // Example: 96 characters → 96 − 16 = 80, so a trailer is present, and 96 / 2 / 40 = 1
            // employee.
            Int32 UserCount = data.Length / 2 / 40;
            byte[] ExportEmpBuf = string16tobytes(data);

            System.Collections.Generic.Dictionary<string, string>[] list = new System.Collections.Generic.Dictionary<string, string>[UserCount];

            Int32 i = 0, j;
            byte[] readBuffer = new byte[40];
            byte[] data_emp_id;


            for (i = 0; i < UserCount; i++)
            {
                Array.Copy(ExportEmpBuf, i * 40, readBuffer, 0, 40);
                list[i] = new System.Collections.Generic.Dictionary<string, string>();
                data_emp_id = new byte[8];
                for (j = 0; j < 5; j++)
                {
                    data_emp_id[4 - j] = readBuffer[j];
                }
                list[i].Add("idd", BitConverter.ToInt64(data_emp_id, 0).ToString());

                if (readBuffer[5] == 0xff && readBuffer[6] == 0xff && readBuffer[7] == 0xff)
                {
                    list[i].Add("passd", "");
                }
                else
                {
                    Int32 passd_tem = readBuffer[5] >> 4;
                    list[i].Add("passd", (((readBuffer[5] & 0x0f) << 16) | ((readBuffer[6] & 0xff) << 8) | (readBuffer[7] & 0xff)).ToString().PadLeft(passd_tem, '0'));
                }

                if (readBuffer[8] == 0xff && readBuffer[9] == 0xff && readBuffer[10] == 0xff && readBuffer[11] == 0xff)
                {
                    list[i].Add("cardid", "");
                }
                else
                {
                    list[i].Add("cardid", ((readBuffer[8] << 24) | (readBuffer[9] << 16) | (readBuffer[10] << 8) | readBuffer[11]).ToString());
                }

                byte[] name_arry = new byte[20];
                for (j = 0; j < 20; j += 2)
                {
                    name_arry[j + 1] = readBuffer[j + 13];
                    name_arry[j] = readBuffer[j + 12];

                    if (name_arry[j] == 0x0 && name_arry[j + 1] == 0x0)
                    {
                        break;
                    }
                }
                list[i].Add("name", System.Text.UnicodeEncoding.Unicode.GetString(name_arry).Replace("\0", ""));
                list[i].Add("deptid", readBuffer[32].ToString());
                list[i].Add("group_id", readBuffer[33].ToString());
                list[i].Add("fingersign", (readBuffer[35] << 8 | readBuffer[36]).ToString());
                list[i].Add("is_admin", readBuffer[37].ToString());

                if (flage)
                {
                    data_emp_id = new byte[4];
                    Array.Copy(ExportEmpBuf, ExportEmpBuf.Length - 4, data_emp_id, 0, 4);
                    list[i].Add("cur_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));
                    System.Array.Copy(ExportEmpBuf, ExportEmpBuf.Length - 8, data_emp_id, 0, 4);
                    list[i].Add("tot_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));

                    list[i].Add("num_in_soap", (i + 1).ToString());
                }
            }

            return list;
        }

        //获取指纹信息 2031 2032 2033 2034
        //[in] data 数据	服务端返回的数据
        public static System.Collections.Generic.Dictionary<string, string>[] FingerDevice_Old(string data)
        {
            // 344-byte records: a 5-byte big-endian ID, temp_id at byte 5, then a
            // 676-hex-character template from byte 6. The length must be a multiple of 688
            // characters, optionally plus a 16-character trailer.
            bool flage = false;
            if (data.Length == 0 || (data.Length % (344 * 2) != 0 && ((data.Length - 16) % (344 * 2)) != 0))
            {
                return new System.Collections.Generic.Dictionary<string, string>[0];
            }
            if ((data.Length - 16) % (344 * 2) == 0)
            {
                flage = true;
            }

            Int32 FingerCount = data.Length / 2 / 344;
            byte[] FingerBuff = string16tobytes(data);

            System.Collections.Generic.Dictionary<string, string>[] list = new System.Collections.Generic.Dictionary<string, string>[FingerCount];

            Int32 i = 0, j;
            byte[] readBuffer = new byte[344];
            byte[] data_emp_id;


            for (i = 0; i < FingerCount; i++)
            {
                Array.Copy(FingerBuff, i * 344, readBuffer, 0, 344);
                list[i] = new System.Collections.Generic.Dictionary<string, string>();
                data_emp_id = new byte[8];
                for (j = 0; j < 5; j++)
                {
                    data_emp_id[4 - j] = readBuffer[j];
                }
                list[i].Add("idd", BitConverter.ToInt64(data_emp_id, 0).ToString());

                list[i].Add("sign", Convert.ToString(1));
                list[i].Add("temp_id", readBuffer[5].ToString());
                // Record i starts at hex offset i × 688, and +12 skips the 6 bytes of ID and
                // temp_id.
                list[i].Add("template", data.Substring(i * 344 * 2 + 12, 676));
                if (flage)
                {
                    data_emp_id = new byte[4];
                    Array.Copy(FingerBuff, FingerBuff.Length - 4, data_emp_id, 0, 4);
                    list[i].Add("cur_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));
                    System.Array.Copy(FingerBuff, FingerBuff.Length - 8, data_emp_id, 0, 4);
                    list[i].Add("tot_soap_num", System.Text.ASCIIEncoding.ASCII.GetString(data_emp_id).TrimStart('0'));

                    list[i].Add("num_in_soap", (i + 1).ToString());
                }
            }
            return list;
        }

        //删除一条员工信息 2022
        //[in] idd 员工ID
        public static byte[] delEmployee(string idd)
        {
            // Builds the same 28-byte big-endian UTF-16 ID field as getEmployee; an empty idd
            // gives all zeros.
            Int32 ids_num = 28;
            byte[] pos = new byte[ids_num];
            if (idd == string.Empty)
            {
                return pos;
            }

            string_to_my_unicodebyte(ids_num, pos, idd);

            return pos;
        }



        //读取全部指纹：
        //用途:读取设备中所有指纹在start到start + limit之间的信息
        //[in] start	 从第start条开始读取
        //[in] limit	 总共读取limit条	
        public static byte[] getAllFinger(string start, string limit)
        {
            // Uses the same 16-character zero-padded start/limit format as getAllEmployee.
            string _out = "";

            _out = start.PadLeft(8, '0') + limit.PadLeft(8, '0');

            return System.Text.Encoding.Default.GetBytes(_out);
        }

        //读取指定指纹
        //[in] idd 指纹用户的ID
        public static byte[] getFinger(string idd)
        {
            // Builds the same 28-byte ID field as getEmployee.
            Int32 ids_num = 28;
            byte[] pos = new byte[ids_num];
            if (idd == string.Empty)
            {
                return pos;
            }
            string_to_my_unicodebyte(ids_num, pos, idd);
            return pos;
        }

        //录入指纹
        //[in] idd	指纹用户的ID
        //[in] sign 指纹验证的方式(指静脉只用到sign=1: 指纹密码一致, sign=2:指纹密码不一致)
        //[in] finger 指纹信息和指纹密码信息
        public static byte[] setFinger(string idd, string signid, byte[] finger)
        {

            // Builds a 368-byte record: 28-byte ID, the signid byte at 28, and the 338-byte
            // template at 29–366; byte 367 stays zero. This is the layout FingerDevice parses. An
            // empty idd or a template that is not exactly 338 bytes returns all zeros. signid must
            // parse to 0–255, or Convert.ToByte throws.
            Int32 ids_num = 28;
            Int32 total = 368;

            byte[] pos = new byte[total];
            if (idd == string.Empty || finger.Length != 338)
            {
                return pos;
            }

            string_to_my_unicodebyte(ids_num, pos, idd);
            pos[ids_num] = Convert.ToByte(signid);
            System.Array.Copy(finger, 0, pos, ids_num + 1, finger.Length);
            return pos;
        }

        //登记指纹
        //[in] idd	指纹用户的ID
        //[in] sign 指纹验证的方式
        public static byte[] setEnrollFinger(string idd, string signid, string signed)
        {
            // Builds a 30-byte record: the 28-byte ID, then signid and signed as single bytes.
            // Each must parse to 0–255.
            Int32 ids_num = 28;
            Int32 total = ids_num + 2;//
            byte[] pos = new byte[total];
            if (idd == string.Empty)
            {
                return pos;
            }

            string_to_my_unicodebyte(ids_num, pos, idd);
            pos[ids_num] = Convert.ToByte(signid);
            pos[ids_num + 1] = Convert.ToByte(signed);
            return pos;
        }

        //删除某个指纹
        //[in] idd	用户ID
        //[in] sign	签名
        public static byte[] deleteFinger(string idd, string sign)
        {
            // Builds a 33-byte record: the 28-byte ID, then sign zero-padded to 5 characters, so
            // "3" → "00003". A sign longer than 5 characters does not fit the remaining 5 bytes,
            // and Array.Copy throws.
            Int32 ids_num = 28;
            Int32 total = 5 + ids_num;//
            byte[] pos = new byte[total];
            if (idd == string.Empty)
            {
                return pos;
            }

            string_to_my_unicodebyte(ids_num, pos, idd);
            byte[] datatemp = System.Text.Encoding.Default.GetBytes(sign.PadLeft(5, '0'));
            System.Array.Copy(datatemp, 0, pos, ids_num, datatemp.Length);
            return pos;
        }



        //读取全部记录：
        //用途:读取设备中所有记录在start到start + limit之间的信息
        //[in] start	 从第start条开始读取
        //[in] limit	 总共读取limit条	
        public static byte[] getAllRecord(string start, string limit)
        {
            // Uses the same 16-character zero-padded start/limit format as getAllEmployee.
            string _out = "";

            _out = start.PadLeft(8, '0') + limit.PadLeft(8, '0');

            return System.Text.Encoding.Default.GetBytes(_out);
        }

        

        //清除某一时间前的考勤记录
        //[in] date (CMD_CLEARALLRECORDBEFORETIME:3022)
        public static byte[] clearRecordBeforeTime(DateTime date)
        {
            // Encodes the date as 4 big-endian bytes of seconds since 2000-01-02 00:00:00, the
            // epoch the parsers decode: 2000-01-03 00:00:00 → 86400 → 00 01 51 80. Dates before
            // the epoch give a negative count, stored in two's complement.
            Int32 ids_num = 4;
            byte[] _out = new byte[ids_num];

            var time = new DateTime(2000, 1, 2);
            Int32 timeint = (Int32)(date - time).TotalSeconds;

            tools.AddLog(timeint.ToString());
            _out[0] = (byte)((timeint >> 24) & 0xFF);
            _out[1] = (byte)((timeint >> 16) & 0xFF);
            _out[2] = (byte)((timeint >> 8) & 0xFF);
            _out[3] = (byte)((timeint) & 0xFF);

            return _out;
        }

        /// <summary>
        /// Builds a CMD_REGISTER packet with placeholder token and id "11111111", nexttime 1 and no
        /// content, and passes it to tools.ResponseR. CMD_REGISTER skips encryption, so the token
        /// only has to be non-empty to get past joinCommand's check.
        /// </summary>
        public static string showRegister(string device_id)
        {
            return tools.ResponseR(joinCommand("11111111", device_id, "11111111", (int)ProtocolType.CMD_REGISTER, 1, null));
        }

        /// <summary>
        /// Builds an unencrypted CMD_FORBIDDEN packet with device ID "0", which joinCommand pads to
        /// 32 characters, and nexttime 5.
        /// </summary>
        public static string showForbidden()
        {
            return tools.ResponseR(joinCommand("11111111", "0", "11111111", (int)ProtocolType.CMD_FORBIDDEN, 5, null));
        }

        /// <summary>
        /// CMD_ERROR takes joinCommand's encrypted branch, keyed from the placeholder token
        /// "11111111". The given command bytes become the packet content.
        /// </summary>
        public static string showError(string device_id, byte[] command)
        {
            return tools.ResponseR(joinCommand("11111111", device_id, "11111111", (int)ProtocolType.CMD_ERROR, 5, command));
        }

        /// <summary>
        /// CMD_NOCOMMAND is encrypted under the key derived from the real session token, so only a
        /// holder of that token can decrypt the packet.
        /// </summary>
        public static string showNocommand(string token, string device_id)
        {
            return tools.ResponseR(joinCommand(token, device_id, "11111111", (int)ProtocolType.CMD_NOCOMMAND, 5, null));
        }
    }
}
