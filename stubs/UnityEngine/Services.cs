// Stand-in for the Unity engine: input, keyboard, storage, web and platform.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;
namespace UnityEngine{
public enum TouchPhase{Began,Moved,Stationary,Ended,Canceled}
public struct Touch{public TouchPhase phase;public Vector2 position;}
public static class Input{
	internal static GameObject tap;
	internal static bool down;
	static int n;
	public static Vector3 mousePosition;
	/// <summary>
	/// Touches and keys never register here, unlike Unity, which reports device input; taps come
	/// only through Tap, as a mouse press.
	/// </summary>
	public static int touchCount=>0;
	public static Touch GetTouch(int i)=>default;
	public static bool GetKeyDown(string k)=>false;
	public static bool GetMouseButtonDown(int b)=>b==0&&down;
	public static GameObject Tap(string name){tap=Scene.Held(name);down=true;mousePosition=new(++n,1);return tap;}
}
public enum TouchScreenKeyboardType{Default,ASCIICapable,NumberPad}
public class TouchScreenKeyboard{
	internal static TouchScreenKeyboard open;
	public string text;
	public bool done,wasCanceled;
	public bool active{get=>open==this&&!done;set{if(!value&&open==this)open=null;}}
	public static bool visible=>open?.active==true;
	/// <summary>
	/// The keyboard type and flags are ignored here; text arrives only through Type.
	/// </summary>
	public static TouchScreenKeyboard Open(string t,TouchScreenKeyboardType k=0,bool a=true,bool m=false,bool s=false)=>open=new(){text=t};
	public static bool Type(string t){
		if(open?.active!=true)return false;
		open.text=t;open.done=true;return true;
	}
}
public static class PlayerPrefs{
	internal static Dictionary<string,string>d;
	static string p;
	static Dictionary<string,string>D{get{
		// Values live in a JSON file under persistentDataPath, not in Unity's platform store, and
		// are read back whenever the path changes.
		var f=Path.Combine(Application.persistentDataPath??".","PlayerPrefs.json");
		if(d==null||f!=p){p=f;d=File.Exists(f)?JsonSerializer.Deserialize<Dictionary<string,string>>(File.ReadAllText(f)):new();}
		return d;
	}}
	public static string GetString(string k,string v="")=>D.TryGetValue(k,out var s)?s:v;
	public static void SetString(string k,string v)=>D[k]=v;
	public static bool HasKey(string k)=>D.ContainsKey(k);
	public static void DeleteKey(string k)=>D.Remove(k);
	public static void DeleteAll()=>D.Clear();
	public static void Save(){var x=D;Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(p)));File.WriteAllText(p,JsonSerializer.Serialize(x));}
}
public enum RuntimePlatform{OSXEditor,WindowsEditor,IPhonePlayer,Android,WindowsPlayer,LinuxPlayer}
public enum SystemLanguage{Chinese,English,French,German,Japanese,Russian,Spanish,Unknown}
public static class Application{
	public static string persistentDataPath;
	/// <summary>
	/// The platform is always LinuxPlayer here, whatever the machine.
	/// </summary>
	public static RuntimePlatform platform=>RuntimePlatform.LinuxPlayer;
	public static SystemLanguage systemLanguage=SystemLanguage.English;
	public static List<string>OpenedURLs=new();
	public static void OpenURL(string u){OpenedURLs.Add(u);Console.WriteLine("URL " +u);}
	/// <summary>
	/// The same fixed bytes are written whatever is drawn, while Unity captures the screen.
	/// </summary>
	public static void CaptureScreenshot(string f)=>File.WriteAllBytes(Path.Combine(persistentDataPath??".",f),
		Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
}
public class WWWForm{
	internal List<KeyValuePair<string,string>>f=new();
	public void AddField(string k,string v)=>f.Add(new(k,v));
	public void AddField(string k,int v)=>AddField(k,v.ToString(CultureInfo.InvariantCulture));
}
public class WWW{
	static readonly HttpClient h=new(){Timeout=TimeSpan.FromSeconds(5)};
	volatile bool d;
	public bool isDone=>d;
	public string error,text="";
	internal System.Threading.Tasks.Task t;
	public WWW(string url,WWWForm form=null)=>t=Go(url,form);
	async System.Threading.Tasks.Task Go(string u,WWWForm f){
		try{
			var r=f==null?await h.GetAsync(u):await h.PostAsync(u,new FormUrlEncodedContent(f.f));
			text=await r.Content.ReadAsStringAsync();
			if(!r.IsSuccessStatusCode)error="HTTP " +(int)r.StatusCode;
		}catch(Exception e){error=e.Message;}
		d=true;
	}
	public static string EscapeURL(string s)=>WebUtility.UrlEncode(s);
}
public static class Debug{
	public static bool isDebugBuild=>false;
	public static void Log(object m)=>Console.Error.WriteLine(m);
}
public static class RenderSettings{public static bool fog;}
}
namespace UnityScript.Lang{
public class Array:System.Collections.IEnumerable{
	System.Collections.Generic.List<object>l=new();
	public Array(params object[]a)=>l.AddRange(a);
	public int length=>l.Count;
	public object this[int i]{get=>l[i];set=>l[i]=value;}
	public void Add(object o)=>l.Add(o);
	public void Clear()=>l.Clear();
	public string Join(string s)=>string.Join(s,l);
	public System.Collections.IEnumerator GetEnumerator()=>l.GetEnumerator();
	public override string ToString()=>Join(",");
}
}
