/*
 * Static helpers: screen-to-UI coordinates, random map points and tile-grid neighbours, time and
 * timestamp strings, player-name checks, hashing, Android streaming-asset checks, language and
 * region lookup from location JSON, and a planar angle. FilterWords, ValidateNewplayerName and
 * GetErrorIDS read DataManager; ValidateNewplayerName also shows its rejections through
 * UIMessageBox, so both singletons must exist before these calls.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using EvroLio.Utils;

public static class Utils
{
	//input screen position ,output NGUI position
	public static Vector3 ScreenPos_to_NGUIPos(Vector3 screenPos) {
		Vector3 worldPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
		Vector3 localpos = UICamera.currentCamera.transform.InverseTransformPoint(worldPos);
		return localpos;
	}

    public static Vector3 ScreenPos_to_UGUIPos(RectTransform transform, UnityEngine.EventSystems.PointerEventData eventData) 
    {
        Vector3 localpos;
        // Gives the world point under the pointer on the rectangle's plane, or Vector3.zero when
        // the ray misses that plane.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(transform, eventData.position, eventData.pressEventCamera, out localpos))
            return localpos;

        return Vector3.zero;
    }
	public static Vector3 ScreenPos_to_NGUIPos(Vector2 screenPos) {
		return ScreenPos_to_NGUIPos(new Vector3(screenPos.x,screenPos.y,0));
	}

    /// <summary>
    /// Each axis takes 0 to 1199, since the int overload of Range excludes its max, and then a
    /// random sign. Results span -1199 to 1199, and 0 is twice as likely as any other single value.
    /// </summary>
    public static Vector3 RandomMapPos()
    {
        int mpx = UnityEngine.Random.Range(0, 1200);
        int mpz = UnityEngine.Random.Range(0, 1200);

        if (UnityEngine.Random.Range(0, 2) == 1)
            mpx = -mpx;
        if (UnityEngine.Random.Range(0, 2) == 1)
            mpz = -mpz;

        Vector3 vec = new Vector3(mpx, 0, mpz);
        return vec;
    }

    public static Vector3 RandomTargetPos(Vector3 vec) 
    {
        // index is 1 to 4, and the fourth case falls through to +x; each choice moves 64 units
        // along a single axis.
        int index = UnityEngine.Random.Range(1, 5);
        if (index == 1)
        {
            return new Vector3(vec.x, vec.y, vec.z + 16 * 4);
        }
        if (index == 2)
        {
            return new Vector3(vec.x, vec.y, vec.z - 16 * 4);
        }
        if (index == 3)
        {
            return new Vector3(vec.x - 16 * 4, vec.y, vec.z);
        }

        return new Vector3(vec.x + 16 * 4, vec.y, vec.z);
    }

    public static Vector2 CurrentLocation(Vector3 pos) 
    {
        // z gives the first component and x the second: each is the floor of the coordinate over
        // the tile size, shifted by the half count so that negative world coordinates map to
        // non-negative indexes.
        int posX = Convert.ToInt32(Math.Floor(pos.z / Const.MapTitleSize)) + Const.MapTileHalfCount;
        int posY = Convert.ToInt32(Math.Floor(pos.x / Const.MapTitleSize)) + Const.MapTileHalfCount;
        Vector2 vec = new Vector2(posX, posY);
        return vec;
    }

    /// <summary>
    /// The point itself first, then its four edge neighbours and four corner neighbours, each 2
    /// units away on x and z.
    /// </summary>
    public static List<Vector3> NineLatticeData(Vector3 pos)
    {
        List<Vector3> listPos = new List<Vector3>();
        listPos.Add(pos);
        listPos.Add(new Vector3(pos.x, pos.y, pos.z + 2));
        listPos.Add(new Vector3(pos.x, pos.y, pos.z - 2));
        listPos.Add(new Vector3(pos.x - 2, pos.y, pos.z));
        listPos.Add(new Vector3(pos.x + 2, pos.y, pos.z));

        listPos.Add(new Vector3(pos.x - 2, pos.y, pos.z + 2));
        listPos.Add(new Vector3(pos.x - 2, pos.y, pos.z - 2));
        listPos.Add(new Vector3(pos.x + 2, pos.y, pos.z + 2));
        listPos.Add(new Vector3(pos.x + 2, pos.y, pos.z - 2));
        return listPos;
    }

    /// <summary>
    /// Grid version: keeps only neighbours inside 0 to 99 on both axes, so the corner cell (0,0)
    /// yields 4 entries and an interior cell yields 9.
    /// </summary>
    public static List<Vector2> NineLatticeData(Vector2 pos)
    {
        List<Vector2> listPos = new List<Vector2>();
        listPos.Add(pos);
        if (pos.x < 99)
        {
            listPos.Add(new Vector2(pos.x + 1, pos.y));
        }
        if (pos.x > 0)
        {
            listPos.Add(new Vector2(pos.x - 1, pos.y));
        }

        if (pos.y > 0)
        {
            listPos.Add(new Vector2(pos.x, pos.y - 1));
        }

        if (pos.y < 99)
        {
            listPos.Add(new Vector2(pos.x, pos.y + 1));
        }

        if (pos.x < 99 && pos.y > 0)
        {
            listPos.Add(new Vector2(pos.x + 1, pos.y - 1));
        }

        if (pos.x > 0 && pos.y > 0)
        {
            listPos.Add(new Vector2(pos.x - 1, pos.y - 1));
        }

        if (pos.x < 99 && pos.y < 99)
        {
            listPos.Add(new Vector2(pos.x + 1, pos.y + 1));
        }

        if (pos.x > 0 && pos.y < 99)
        {
            listPos.Add(new Vector2(pos.x - 1, pos.y + 1));
        }
        return listPos;
    }

    /// <summary>
    /// "mm:ss", with "hh:" in front from one hour on: 3660 s gives "01:01:00".
    /// </summary>
    public static string GetTimeStr(int time)
    {
        string strHour = "00";
        string strMin = "00";
        string strS = "00";
        int s = time % 60;
        int m = time / 60;
        int h = 0;

        if (m >= 60)
        {
            h = m / 60;
            m = m % 60;
        }

        if (h > 0 && h < 10) 
        {
            strHour = "0" + h;
        }
        else if (h >= 10) 
        {
            strHour = string.Empty + h;
        }

        // A negative value matches neither branch and prints as "00"; hours of 100 or more print
        // all their digits.
        if (m >= 0 && m < 10) 
        {
            strMin = "0" + m;
        }
        else if (m >= 10) 
        {
            strMin = string.Empty + m;
        }

        if (s >= 0 && s < 10)
        {
            strS = "0" + s;
        }
        else if (s >= 10)
        {
            strS = string.Empty + s;
        }


        return (h > 0 ? strHour + ":" : string.Empty) + strMin + ":" + strS;
    }

    /// <summary>
    /// Parts are not padded, so 1 s 23 ms and 12 s 3 ms both give "123".
    /// </summary>
    public static string GetTimeVar()
    {
        DateTime dt = DateTime.Now;
        return string.Format("{0}{1}",dt.Second,dt.Millisecond);
    }

	//随机列表
	public static List<PlayerBirthInfo> ShuffleList(System.Random random, List<PlayerBirthInfo> list)
	{
		// Fisher-Yates in place: each step swaps a random pick from the first Count-i slots into
		// the last unfilled slot, and the same list is returned.
		for (int i = 0; i < list.Count; i++)
		{
			int randomIndex = random.Next(0, list.Count - i);
			PlayerBirthInfo temp = list[randomIndex];
			list[randomIndex] = list[list.Count - 1 - i];
			list[list.Count - 1 - i] = temp;
		}
		
		return list;
	}

	public static bool IsMail(string email)
	{
		// Surrounding whitespace is allowed. The local part is letters, digits, "_" and "-",
		// optionally followed by dot groups, then comes one or more domain labels and a final part
		// of 2 to 10 word characters.
		return System.Text.RegularExpressions.Regex.IsMatch(email, @"^\s*([A-Za-z0-9_-]+(\.\w+)*@([\w-]+\.)+\w{2,10})\s*$");
	}

	public static  string Md5Encryt(string str)
	{
		// Hashes the Encoding.Default bytes and returns lowercase hex, two characters per byte.
		byte[] byteStr = Encoding.Default.GetBytes(str);
		MD5CryptoServiceProvider my = new MD5CryptoServiceProvider();
		byte[] buf = my.ComputeHash(byteStr);
		my.Clear();

		StringBuilder s = new StringBuilder();
		foreach (byte b in buf)
		{
			s.Append(b.ToString("x2"));
		}
		return s.ToString();
	}

	//Android streaming asset url
	public static String GetStreamingAssetUrl(String assetName)
	{
		// Builds a jar:file URL into the assets folder inside the package at dataPath, where
		// Android keeps streaming assets.
		String streamingAssetsUrl = String.Format("jar:file://{0}!/assets/{1}",Application.dataPath ,assetName);
		return streamingAssetsUrl;
	}
	//Android streaming asset
	public static bool IfStreamingFileExists(String fileName) 
	{
	    // Blocks the calling thread until the read ends; returns true when it ended without an
	    // error.
	    using (WWW checkFile = new WWW(Utils.GetStreamingAssetUrl(fileName)))
	    {
	        // The error is known only once the read has finished.
	        while (!checkFile.isDone) { }
	        return string.IsNullOrEmpty(checkFile.error);
	    }
	}

    //判读是否是数字或者字母
    public static bool IsNumberOrEnglish(char ch)
    {
        // Returns false only for chars in the CJK unified ideograph range, Hangul syllables and
        // the Katakana phonetic extension; anything else, punctuation included, returns true.
        return !(ch >= '\u4E00' && ch <= '\u9FA5' //Chinese
                    || ch >= '\uAC00' && ch <= '\uD7A3' //Korea
                    || ch >= '\u31F0' && ch <= '\u31FF'); //Katakana
    }

    //判断是否屏蔽的关键字
    public static bool FilterWords(string text)
    {
        // The text is lower-cased first, so only rules stored in lower case can match; returns
        // false at the first rule found as a substring.
        text = text.ToLower();
        for (int i = 0; i < Singleton<DataManager>.Instance.BadCharactersRules.Length; i++)
        {
            if (text.Contains(Singleton<DataManager>.Instance.BadCharactersRules[i]))
                return false;
        }
        return true;

    }


    //获取不是数字和字母的个数
    public static int  CountOfNotNumberOrEnglish(string str)
    {
        // Counts the chars that fall in those three script ranges.
        int res = 0;
        for (int i = 0, n = str.Length; i < n; i++)
            if (!IsNumberOrEnglish(str[i])) res++;
        return res;
    }


    //判断是否含有非法符号
    public static bool IsContainIllegalSymbols(string text)
    {

        // A plain space is skipped; any other punctuation, separator, symbol or control char
        // returns true.
        for (int i = 0,len = text.Length; i < len; i++)
        {
            char c = text[i];
            if (c == 0x20)
                continue;
            if (char.IsPunctuation(c) || char.IsSeparator(c) || char.IsSymbol(c) || char.IsControl(c))
                return true;
        }
        return false;
    }

    //判断是否含有特殊符号
    public static bool IsContainSpecialCharacters(string text)
    {
        char[] s = text.ToCharArray();
        for (int i = 0; i < s.Length; i++)
        {
            if (s[i] >= 0x4E00 && s[i] <= 0x9FBB)//判断是否是汉字,0x4E00是unicode里的第一个汉字，0x9FBB是unicode里最后一个汉字
            {
                continue;
            }
            // Any char that is neither digit nor letter, spaces included, counts as special.
            if (!Char.IsNumber(s[i]) && !Char.IsLetter(s[i]))
            {
                return true;
            }
        }
        return false;
    }
    

    /// <summary>
    /// Length limits in weighted units; ValidateNewplayerName counts each char in the three script
    /// ranges as 2.
    /// </summary>
    static int _nickNameLengthMin = 2;
    static int _nickNameLengthMax = 12;
    /// <summary>
    /// A name may not start with a digit or a space, nor end with a space, which is the last entry.
    /// </summary>
    static string[] _nickNameCantString = new string[] { "0", "1", "2", "3", "4", "5", "6", "7","8" , "9" ," "};
    //判定新建玩家名称是否规范
    public static bool ValidateNewplayerName(string text)
    {
        // Removes surrogate code units, so emoji and other characters beyond the BMP are gone
        // before counting.
        text = System.Text.RegularExpressions.Regex.Replace(text, @"\p{Cs}", string.Empty);
        int num = CountOfNotNumberOrEnglish(text);
        int otherNum = text.Length - num;
        bool b = false;
        for (int i = 0; i < _nickNameCantString.Length; i++)
            if (text.StartsWith(_nickNameCantString[i]))
            {
                b = true; 
            }
        if (text.EndsWith(_nickNameCantString[_nickNameCantString.Length - 1]))
        {
            b = true;
        }

        if (b)
        {
            Singleton<UIMessageBox>.Instance.ShowMessageContent(EldaTec.Localization.Get("IDS_DES_NICKNAME_ERROR_1"), MB_TYPE.MB_SCALE_TEXT);
            return false;
        }

        // Example: "ab" plus two Chinese characters counts 2 + 2×2 = 6, inside 2 to 12.
        if ( (num * 2 + otherNum > _nickNameLengthMax || num * 2 + otherNum < _nickNameLengthMin))
        {
            string str = "IDS_DES_NICKNAME_LENGTH";
            // The message is formatted with 2, 12, 4 and 24.
            str = string.Format(EldaTec.Localization.Get(str), _nickNameLengthMin, _nickNameLengthMax, (_nickNameLengthMin * 2), (_nickNameLengthMax * 2));
            Singleton<UIMessageBox>.Instance.ShowMessageContent(str, MB_TYPE.MB_SCALE_TEXT);
            return false;
        }
        // FilterWords returns true only when no banned rule matched.
        if (Utils.FilterWords(text))
        {
            return true;
        }
        Singleton<UIMessageBox>.Instance.ShowMessageContent(EldaTec.Localization.Get("IDS_DES_NICKNAME_ERROR_2"), MB_TYPE.MB_SCALE_TEXT);
        return false;
    }


    public static DateTime k_epoch_time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
    /// <summary>
    /// 当前的时间戳 
    /// </summary>
    /// <returns></returns>
    public static string GetTimeStamp(bool bflag = true)
    {
        // Seconds by default, milliseconds when bflag is false; Convert.ToInt64 rounds to the
        // nearest value.
        TimeSpan tsss = DateTime.UtcNow - k_epoch_time;
        String strTime = string.Empty;
        if (bflag)
        {
            strTime = Convert.ToInt64(tsss.TotalSeconds).ToString();
        }
        else 
        {
            strTime = Convert.ToInt64(tsss.TotalMilliseconds).ToString();
        }   
        return strTime;
    }

    public static void DestroySingleton<T>() where T : Component
    {
        // Destroys the whole GameObject of the first active T found; does nothing when none
        // exists.
        T t = UnityEngine.Object.FindObjectOfType<T>();
        if (t != null)
        {
            UnityEngine.Object.Destroy(t.gameObject);
        }
    }

    public static string GetSystemLanguge() {
        string systemLanguge = string.Empty;

        // Only the listed languages get their own name: Chinese and ChineseSimplified both give
        // "Chinese", and every other language gives "English".
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Spanish:
                systemLanguge = "Spanish";  break;
            case SystemLanguage.Portuguese:
                systemLanguge = "Portuguese"; break;
            case SystemLanguage.Vietnamese:
                systemLanguge = "Vietnamese"; break;
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
                systemLanguge = "Chinese"; break;
            case SystemLanguage.ChineseTraditional:
                systemLanguge = "ChineseTraditional"; break;
            case SystemLanguage.Thai:
                systemLanguge = "Thai"; break;
            case SystemLanguage.French:
                systemLanguge = "French"; break;
            case SystemLanguage.Italian:
                systemLanguge = "Italian"; break;
            case SystemLanguage.Indonesian:
                systemLanguge = "Indonesian"; break;
            case SystemLanguage.Russian:
                systemLanguge = "Russian"; break;
            case SystemLanguage.Arabic:
                systemLanguge = "Arabic"; break;
            default:
                systemLanguge = "English"; break;
        }

        return systemLanguge;

    }


    /// <summary>
    /// Formats the localized text for the code with the code as {0}; codes missing from the table
    /// use the generic unknown-error message.
    /// </summary>
    public static string GetErrorIDS(int errorCode)
    {
        if (Singleton<DataManager>.Instance.errorDefineList.ErrorDefineMapping.ContainsKey(errorCode))
        {
           return  string.Format(Singleton<DataManager>.Instance.errorDefineList.ErrorDefineMapping[errorCode].ToLocalization(), errorCode);
        }
        else
        {
            return string.Format(EldaTec.Localization.Get("IDS_MESSAGE_GLOBAL_ERROR_UNKNOW"), errorCode);
        }

    }

    /// <summary>
    /// Walks results, then address_components, then types, and returns the short_name of a
    /// component typed "country"; parse errors are logged and give an empty string.
    /// </summary>
    public static string GetCountryShortName(string json) {
        string shortName = string.Empty;

        try
        {
            Hashtable ht = FCJson.jsonDecode(json) as Hashtable;

            if (ht.ContainsKey("results"))
            {
                ArrayList results = ht["results"] as ArrayList;

                for (int j = 0; j < results.Count; j++)
                {
                    Hashtable result = results[j] as Hashtable;

                    // Once a name has been found, the loop stops at the next result, so the first
                    // result that has a country wins.
                    if (!string.IsNullOrEmpty(shortName))
                    {
                        break;
                    }

                    if (result.ContainsKey("address_components"))
                    {
                        ArrayList address_components = result["address_components"] as ArrayList;

                        for (int i = 0; i < address_components.Count; i++)
                        {
                            Hashtable address_component = address_components[i] as Hashtable;

                            if (address_component.ContainsKey("types"))
                            {
                                ArrayList itemTypes = address_component["types"] as ArrayList;
                                for (int k = 0; k < itemTypes.Count; k++)
                                {
                                    string str = itemTypes[k] as string;

                                    if (str == "country")
                                    {
                                        if (address_component.ContainsKey("short_name"))
                                        {
                                            shortName = address_component["short_name"] as string;
                                            // This break leaves only the types loop; the remaining
                                            // components of this result are still scanned.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("e:" + e.ToString());
        }

        return shortName;
    }

    public static EnumPhotonRegion GetRegionByShortName(string shortName) {
        // The Asia list is checked before the US list; codes in neither, empty input included,
        // default to Eu.
        string asias = "CN,KR,KP,MN,JP,VN,LA,KH,MM,TH,MY,SG,ID,PH,BN,TL,LK,MV,PK,IN,BD,NP,BT,AF,IR,TR,CY,SY,LB,PS,JO,IQ,KW,SA,YE,OM,AE,QA,BH,GE,AM,AZ,TM,UZ,KG,TJ";
        string us = "BS,BZ,US,BB,CA,CR,CU,SV,GD,GT,HN,HT,JM,LC,MX,NI,PA,DO,ES,DM,TT,AG,KN,PR,GY,SR,VE,CO,EC,PE,BO,CL,AR,UY,PY,BR";
        string[] asiasAry = asias.Split(',');
        string[] usAry = us.Split(',');

        EnumPhotonRegion region = EnumPhotonRegion.Eu;
        for (int i = 0; i < asiasAry.Length; i++)
        {
            if (asiasAry[i] == shortName)
            {
                region = EnumPhotonRegion.Asia;
                return region;
            }
        }

        for (int i = 0; i < usAry.Length; i++)
        {
            if (usAry[i] == shortName)
            {
                region = EnumPhotonRegion.Us;
                return region;
            }
        }

        return region;
    }

    /// <summary>
    /// Returns result.country only when retCode is the string "200"; otherwise returns an empty
    /// string.
    /// </summary>
    public static string GetCountryName(string json) {
        Hashtable ht = FCJson.jsonDecode(json) as Hashtable;

        if (ht != null && ht.ContainsKey("retCode"))
        {
            string code = ht["retCode"] as string;

            if (code == "200" && ht.ContainsKey("result"))
            {
                Hashtable resultHt = ht["result"] as Hashtable;
                string countCode = resultHt["country"] as string;

                return countCode;
            }
        }

        return string.Empty;
    }
    /// <summary>
    /// 退出当前游戏
    /// </summary>
    public static void ExitGame()
    {
        UnityEngine.Application.Quit();
    }

    /// <summary>
    /// Angle in degrees from a to b in the x-z plane, clockwise from +z, with y ignored: b-a of
    /// (1,0,1) gives 45, (1,0,-1) gives 135, (-1,0,-1) gives -135 and (0,0,-1) gives 180.
    /// </summary>
    static public float GetAngle(Vector3 a, Vector3 b)
    {
        b.x -= a.x;
        b.z -= a.z;
        float d = 0;//中加的常量

        if (b.x == 0 && b.z == 0) return 0;
        else if (b.x > 0 && b.z > 0) d = 0; //第一象限
        else if (b.x > 0 && b.z == 0) return 90; //x轴正方向
        else if (b.x > 0 && b.z < 0) d = 180; //第二象限
        else if (b.x == 0 && b.z < 0) return 180; //y轴负方向
        else if (b.x < 0 && b.z < 0) d = -180; //第三象限
        else if (b.x < 0 && b.z == 0) return -90; //x轴负方向
        else if (b.x < 0 && b.z > 0) d = 0; //第四象限

        float ang = Mathf.Atan(b.x / b.z) * Mathf.Rad2Deg + d;

        return ang;
    }

    /// <summary>
    /// Returns src itself, so the caller gets back the same array.
    /// </summary>
    public static byte[] EncodeByteArray(byte[] src)
    {
        return src;
    }
}
