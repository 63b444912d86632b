// Stand-in for the Unity engine: objects, components and the scene's placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine{
public class Object{
	string n;
	internal bool dead;
	public virtual string name{get=>n;set=>n=value;}
	/// <summary>
	/// Destruction happens at once here, while Unity delays it to the end of the current frame.
	/// </summary>
	public static void Destroy(Object o){if(o)Scene.Kill(o);}
	public static bool operator==(Object a,Object b){
		bool x=a is null||a.dead,y=b is null||b.dead;
		return x||y?x&&y:ReferenceEquals(a,b);
	}
	public static bool operator!=(Object a,Object b)=>!(a==b);
	public static implicit operator bool(Object o)=>o!=null;
	public override string ToString()=>name;
}
public class GameObject:Object{
	internal List<Component>cs=new();
	public Transform transform;
	public bool activeSelf{get;internal set;}=true;
	public static Action<GameObject>Placed;
	public GameObject(string n){name=n;transform=new(){go=this};cs.Add(transform);Scene.objs.Add(this);}
	public bool activeInHierarchy=>activeSelf&&(transform.par==null||transform.par.go.activeInHierarchy);
	/// <summary>
	/// SetActive calls no OnEnable or OnDisable here, unlike Unity.
	/// </summary>
	public void SetActive(bool b)=>activeSelf=b;
	public T AddComponent<T>()where T:Component=>(T)AddComponent(typeof(T));
	public Component AddComponent(Type t){
		var c=(Component)Activator.CreateInstance(t,true);c.go=this;cs.Add(c);
		if(c is MonoBehaviour m)Scene.mbs.Add(m);
		Scene.Wire(c);Scene.Call(c,"Awake");
		return c;
	}
	public T GetComponent<T>()where T:class=>GetComponent(typeof(T))as T;
	public Component GetComponent(Type t)=>cs.Find(t.IsInstanceOfType);
	/// <summary>
	/// A missing Renderer (and GUIText below) is added on access here, while Unity's legacy
	/// property gives null.
	/// </summary>
	public Renderer renderer=>GetComponent<Renderer>()??AddComponent<Renderer>();
	public GUIText guiText=>GetComponent<GUIText>()??AddComponent<GUIText>();
	public Camera camera=>GetComponent<Camera>();
	// A look-up by name makes a blank control, on show in its group (Placed) and hidden when loose;
	// a field of the scene gets a plain object (Scene.Make).
	public static GameObject Find(string n)=>Scene.objs.Find(o=>o.name==n)??Place(n,true);
	internal static GameObject Place(string n,bool gui){
		var g=new GameObject(n);if(gui)g.AddComponent<GUITexture>();Placed?.Invoke(g);
		if(gui)g.activeSelf=g.transform.par!=null;
		return g;
	}
	// A numbered control that the scene lacks (one of a row that the code counts through) shows as
	// the control or menu does whose name begins its name (the longest; the number left out).
	internal static GameObject Kin(string n){
		var b=n.TrimEnd("0123456789".ToCharArray());
		var o=b==n?null:Scene.objs.Where(x=>b.StartsWith(x.name)&&x.GetComponent<GUIElement>()!=null).OrderBy(x=>x.name.Length).LastOrDefault();
		if(o==null)return null;
		var g=Place(n,true);g.activeSelf=o.activeInHierarchy;return g;
	}
}
public class Component:Object{
	internal GameObject go;
	public override string name{get=>go.name;set=>go.name=value;}
	public GameObject gameObject=>go;
	public Transform transform=>go.transform;
	public Renderer renderer=>go.renderer;
	public GUIText guiText=>go.guiText;
	public Camera camera=>go.camera;
	public T GetComponent<T>()where T:class=>go.GetComponent<T>();
}
public class Behaviour:Component{public bool enabled=true;}
public class MonoBehaviour:Behaviour{
	internal bool started;
	public Coroutine StartCoroutine(IEnumerator e)=>Run(e,null);
	Coroutine Run(IEnumerator e,string n){
		var c=new Coroutine{owner=this,name=n};
		c.st.Push(e);Scene.cos.Add(c);c.Advance();return c;
	}
	public Coroutine StartCoroutine(string n,object a=null){
		var m=Scene.FindMethod(GetType(),n,a==null?0:1);
		if(m==null){Console.Error.WriteLine("Coroutine '" +n+ "' couldn't be started");return null;}
		var p=m.GetParameters();
		if(a is IConvertible&&!p[0].ParameterType.IsInstanceOfType(a))a=Convert.ChangeType(a,p[0].ParameterType);
		return Run((IEnumerator)m.Invoke(this,p.Length==0?null:new[]{a}),n);
	}
	public void StopCoroutine(string n){foreach(var c in Scene.cos)if(c.owner==this&&c.name==n)c.Stop();}
	public void StopAllCoroutines(){foreach(var c in Scene.cos)if(c.owner==this)c.Stop();}
}
public class Transform:Component,IEnumerable{
	internal Transform par;
	internal List<Transform>kids=new();
	internal Vector3 lp,ls=Vector3.one;
	internal Quaternion lr=Quaternion.identity;
	Vector3 TransformPoint(Vector3 p){var v=lr*new Vector3(p.x*ls.x,p.y*ls.y,p.z*ls.z)+lp;return par?par.TransformPoint(v):v;}
	Vector3 InverseTransformPoint(Vector3 w){var v=lr.inverse*((par?par.InverseTransformPoint(w):w)-lp);return new(v.x/ls.x,v.y/ls.y,v.z/ls.z);}
	public Vector3 localPosition{get=>lp;set=>lp=value;}
	public Quaternion localRotation{get=>lr;set=>lr=value;}
	public Vector3 localScale{get=>ls;set=>ls=value;}
	public Vector3 position{get=>par?par.TransformPoint(lp):lp;set=>lp=par?par.InverseTransformPoint(value):value;}
	public Quaternion rotation{get=>par?par.rotation*lr:lr;set=>lr=par?par.rotation.inverse*value:value;}
	public Vector3 eulerAngles{get=>rotation.eulerAngles;set=>rotation=Quaternion.Euler(value);}
	public Vector3 localEulerAngles{get=>lr.eulerAngles;set=>lr=Quaternion.Euler(value);}
	public Transform parent{get=>par;set{
		var p=position;var r=rotation;
		par?.kids.Remove(this);par=value;value?.kids.Add(this);
		position=p;rotation=r;
	}}
	public IEnumerator GetEnumerator()=>kids.ToList().GetEnumerator();
}
public class Renderer:Component{
	public bool enabled=true;
	Material m;
	/// <summary>
	/// material and sharedMaterial are one object here, while in Unity reading material makes a
	/// copy for this renderer.
	/// </summary>
	public Material material{get=>m??=new();set=>m=value;}
	public Material sharedMaterial{get=>material;set=>material=value;}
}
public class Material:Object{
	public Color color=Color.white;
	public Texture mainTexture;
}
public class Texture:Object{}
public class Texture2D:Texture{internal Texture2D(){}public Texture2D(int w,int h){}}
public class AudioClip:Object{}
public class Camera:Behaviour{
	public float fieldOfView=60;
}
public class AudioSource:Behaviour{
	public AudioClip clip;
	public float volume=1;
	public bool isPlaying{get;private set;}
	/// <summary>
	/// Only a flag is set: no sound plays and isPlaying stays true until Stop, unlike Unity, where
	/// it turns false when the clip ends.
	/// </summary>
	public void Play()=>isPlaying=true;
	public void Stop()=>isPlaying=false;
	public void PlayOneShot(AudioClip c,float v=1){}
}
public class GUIElement:Behaviour{}
public class GUITexture:GUIElement{
	public Color color=new(0.5f,0.5f,0.5f,0.5f);
	public Rect pixelInset;
	public Texture texture;
}
public class GUIText:GUIElement{
	public string text="";
	public Color color=Color.white;
	public int fontSize;
	Material m;
	public Material material{get=>m??=new();set=>m=value;}
}
public class GUILayer:Behaviour{
	public GUIElement HitTest(Vector3 p){
		var g=Input.tap;
		// Only the control last tapped, at the position of that tap, is hit here, while Unity
		// tests the element's screen rectangle.
		if(g&&Input.down&&g.activeInHierarchy&&p==Input.mousePosition)return g.GetComponent<GUIElement>()??g.AddComponent<GUITexture>();
		return null;
	}
}
public static class Resources{
	public static T[]FindObjectsOfTypeAll<T>()where T:Object=>Scene.objs.SelectMany(g=>g.cs.Prepend<Object>(g)).OfType<T>().ToArray();
}
}
