// Stand-in for the Unity engine: the frame loop and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
namespace UnityEngine{
/// <summary>
/// These change only through Scene.Step here, not with the frame clock as in Unity.
/// </summary>
public static class Time{public static float deltaTime,time;}
public class YieldInstruction{}
/// <summary>
/// This resumes on the next frame here, while Unity resumes at the end of the same frame.
/// </summary>
public class WaitForEndOfFrame:YieldInstruction{}
public class WaitForSeconds:YieldInstruction{internal float t;public WaitForSeconds(float s)=>t=s;}
public class Coroutine:YieldInstruction{
	internal MonoBehaviour owner;
	internal string name;
	internal Stack<IEnumerator>st=new();
	internal bool done;
	object w;int fr;float until;
	internal void Stop(){done=true;st.Clear();}
	/// <summary>
	/// A yielded WWW blocks on its request here, while Unity waits frames without blocking.
	/// </summary>
	internal bool Ready=>w switch{Coroutine c=>c.done,WWW x=>x.t.Wait(-1),_=>Scene.frame>fr&&Time.time>=until-1e-4f};
	internal void Advance(){
		while(!done){
			if(st.Count==0){done=true;foreach(var c in Scene.cos.ToArray())if(c.w==this&&!c.done)c.Advance();return;}
			var e=st.Peek();
			try{if(!e.MoveNext()){if(st.Count>0)st.Pop();continue;}}
			catch(Exception x){Console.Error.WriteLine(x);Stop();return;}
			w=e.Current;fr=Scene.frame;until=w is WaitForSeconds s?Time.time+s.t:0;
			if(w is IEnumerator n)st.Push(n);
			else if(!(w is Coroutine||w is WWW)||!Ready)return;
		}
	}
}
public static class Scene{
	internal static List<GameObject>objs=new();
	internal static List<MonoBehaviour>mbs=new();
	internal static List<Coroutine>cos=new();
	internal static int frame;
	static Dictionary<(Type,string,int),MethodInfo>ms=new();
	public static IEnumerable<GameObject>Objects=>objs.ToArray();
	// The scene's control of that name, or null: a look-up that makes nothing (but a numbered one, GameObject.Kin).
	public static GameObject Held(string n)=>objs.Find(o=>o.name==n)??GameObject.Kin(n);
	public static void Reset(){
		foreach(var g in objs.ToArray())Kill(g);
		mbs.Clear();cos.Clear();frame=0;Time.time=Time.deltaTime=0;
		Random.InitState(Environment.TickCount^Guid.NewGuid().GetHashCode());GameObject.Placed=null;Application.OpenedURLs.Clear();
		Input.tap=null;Input.down=false;Input.mousePosition=default;TouchScreenKeyboard.open=null;PlayerPrefs.d=null;
	}
	public static void Step(float dt){
		frame++;Time.deltaTime=dt;Time.time+=dt;
		var a=mbs.ToArray();
		foreach(var m in a)if(Live(m)&&!m.started){m.started=true;Call(m,"Start");}
		foreach(var m in a)if(Live(m))Call(m,"Update");
		foreach(var c in cos.ToArray())if(!c.done){if(c.owner.dead)c.Stop();else if(c.Ready)c.Advance();}
		cos.RemoveAll(c=>c.done);
		Input.down=false;Input.tap=null;
	}
	static bool Live(MonoBehaviour m)=>!m.dead&&m.enabled&&m.go.activeInHierarchy;
	internal static MethodInfo FindMethod(Type t,string n,int k){
		if(ms.TryGetValue((t,n,k),out var r))return r;
		for(var b=t;b!=null&&r==null;b=b.BaseType)
			foreach(var m in b.GetMethods(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.DeclaredOnly))
				if(m.Name==n&&m.GetParameters().Length==k){r=m;break;}
		return ms[(t,n,k)]=r;
	}
	internal static void Call(Component c,string n){
		if(c is not MonoBehaviour b||FindMethod(c.GetType(),n,0)is not MethodInfo m)return;
		try{if(m.Invoke(b,null)is IEnumerator e)b.StartCoroutine(e);}
		catch(TargetInvocationException x){Console.Error.WriteLine(x.InnerException);}
	}
	internal static void Kill(Object o){
		o.dead=true;
		if(o is GameObject g){
			foreach(var c in g.cs){c.dead=true;if(c is MonoBehaviour m)mbs.Remove(m);}
			foreach(var k in g.transform.kids.ToArray())Kill(k.go);
			g.transform.par?.kids.Remove(g.transform);objs.Remove(g);
		}else if(o is Component c){c.go.cs.Remove(c);if(c is MonoBehaviour m)mbs.Remove(m);}
	}
	internal static void Wire(Component c){
		var ea=typeof(Object).Assembly;
		foreach(var f in c.GetType().GetFields(BindingFlags.Public|BindingFlags.Instance)){
			var t=f.FieldType;
			if(f.DeclaringType.Assembly==ea)continue;
			if(t.Assembly==ea&&t.IsSubclassOf(typeof(Object))){if(f.GetValue(c)==null)f.SetValue(c,Make(t,f.Name));}
			else if(t.IsArray&&t.GetElementType().Assembly==ea&&t.GetElementType().IsSubclassOf(typeof(Object))&&f.GetValue(c)is Array a){
				var n=f.Name.EndsWith("s")?f.Name[..^1]:f.Name;
				for(int i=0;i<a.Length;i++)if(a.GetValue(i)==null)a.SetValue(Make(t.GetElementType(),n+i),i);
			}
		}
	}
	static Object Make(Type t,string n){
		var g=objs.Find(o=>o.name==n);
		if(t==typeof(GameObject))return g??GameObject.Place(n,false);
		if(t==typeof(Transform))return(g??GameObject.Place(n,false)).transform;
		if(t.IsSubclassOf(typeof(Component))){g??=GameObject.Place(n,false);return g.GetComponent(t)??g.AddComponent(t);}
		var o=(Object)Activator.CreateInstance(t,true);o.name=n;return o;
	}
}
}
