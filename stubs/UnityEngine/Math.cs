// Stand-in for the Unity engine: math types.
using System;
namespace UnityEngine{
public struct Vector2{
	public float x,y;
	public Vector2(float x,float y){this.x=x;this.y=y;}
	public static Vector2 operator*(Vector2 a,float d)=>new(a.x*d,a.y*d);
}
public struct Vector3{
	public float x,y,z;
	public Vector3(float x,float y,float z=0){this.x=x;this.y=y;this.z=z;}
	public static Vector3 zero=>default;
	public static Vector3 one=>new(1,1,1);
	public static Vector3 up=>new(0,1,0);
	public static Vector3 forward=>new(0,0,1);
	public static Vector3 operator+(Vector3 a,Vector3 b)=>new(a.x+b.x,a.y+b.y,a.z+b.z);
	public static Vector3 operator-(Vector3 a,Vector3 b)=>new(a.x-b.x,a.y-b.y,a.z-b.z);
	public static Vector3 operator*(Vector3 a,float d)=>new(a.x*d,a.y*d,a.z*d);
	public static Vector3 operator/(Vector3 a,float d)=>new(a.x/d,a.y/d,a.z/d);
	public static bool operator==(Vector3 a,Vector3 b)=>(a-b).magnitude<1e-5f;
	public static bool operator!=(Vector3 a,Vector3 b)=>!(a==b);
	public static implicit operator Vector2(Vector3 v)=>new(v.x,v.y);
	public static implicit operator Vector3(Vector2 v)=>new(v.x,v.y);
	public float magnitude=>MathF.Sqrt(x*x+y*y+z*z);
	public Vector3 normalized=>magnitude>1e-5f?this/magnitude:zero;
	public static float Distance(Vector3 a,Vector3 b)=>(a-b).magnitude;
	public static Vector3 Lerp(Vector3 a,Vector3 b,float t)=>a+(b-a)*Mathf.Clamp01(t);
	internal static Vector3 Cross(Vector3 a,Vector3 b)=>new(a.y*b.z-a.z*b.y,a.z*b.x-a.x*b.z,a.x*b.y-a.y*b.x);
}
public struct Quaternion{
	public float x,y,z,w;
	public Quaternion(float x,float y,float z,float w){this.x=x;this.y=y;this.z=z;this.w=w;}
	public static Quaternion identity=>new(0,0,0,1);
	public static Quaternion operator*(Quaternion a,Quaternion b)=>new(
		a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y,
		a.w*b.y-a.x*b.z+a.y*b.w+a.z*b.x,
		a.w*b.z+a.x*b.y-a.y*b.x+a.z*b.w,
		a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);
	public static Vector3 operator*(Quaternion q,Vector3 v){
		var u=new Vector3(q.x,q.y,q.z);
		var c=Vector3.Cross(u,v);
		return v+c*(2*q.w)+Vector3.Cross(u,c)*2;
	}
	internal Quaternion inverse=>new(-x,-y,-z,w);
	static Quaternion AxisRotation(float d,int i){
		float h=d*MathF.PI/360,s=MathF.Sin(h);
		return new(i==0?s:0,i==1?s:0,i==2?s:0,MathF.Cos(h));
	}
	public static Quaternion Euler(float x,float y,float z)=>AxisRotation(y,1)*AxisRotation(x,0)*AxisRotation(z,2);
	public static Quaternion Euler(Vector3 e)=>Euler(e.x,e.y,e.z);
	public Vector3 eulerAngles{get{
		float m12=2*(y*z-w*x),r=180/MathF.PI,ex,ey,ez=0;
		ex=MathF.Asin(Mathf.Clamp(-m12,-1,1));
		if(MathF.Abs(m12)<0.9999f){
			ey=MathF.Atan2(2*(x*z+w*y),1-2*(x*x+y*y));
			ez=MathF.Atan2(2*(x*y+w*z),1-2*(x*x+z*z));
		}else ey=MathF.Atan2(-2*(x*z-w*y),1-2*(y*y+z*z));
		return new(Mathf.Repeat(ex*r,360),Mathf.Repeat(ey*r,360),Mathf.Repeat(ez*r,360));
	}}
	public static Quaternion LookRotation(Vector3 f)=>LookRotation(f,Vector3.up);
	public static Quaternion LookRotation(Vector3 f,Vector3 up){
		if(f.magnitude<1e-6f)return identity;
		var c=f.normalized;var a=Vector3.Cross(up,c).normalized;
		if(a.magnitude<0.5f)a=new(1,0,0);
		var b=Vector3.Cross(c,a);
		float tr=a.x+b.y+c.z,s;
		if(tr>0){s=MathF.Sqrt(tr+1)*2;return new((b.z-c.y)/s,(c.x-a.z)/s,(a.y-b.x)/s,s/4);}
		if(a.x>b.y&&a.x>c.z){s=MathF.Sqrt(1+a.x-b.y-c.z)*2;return new(s/4,(b.x+a.y)/s,(c.x+a.z)/s,(b.z-c.y)/s);}
		if(b.y>c.z){s=MathF.Sqrt(1+b.y-a.x-c.z)*2;return new((b.x+a.y)/s,s/4,(c.y+b.z)/s,(c.x-a.z)/s);}
		s=MathF.Sqrt(1+c.z-a.x-b.y)*2;return new((c.x+a.z)/s,(c.y+b.z)/s,s/4,(a.y-b.x)/s);
	}
	public static Quaternion Lerp(Quaternion a,Quaternion b,float t){
		t=Mathf.Clamp01(t);
		if(a.x*b.x+a.y*b.y+a.z*b.z+a.w*b.w<0)b=new(-b.x,-b.y,-b.z,-b.w);
		Quaternion q=new(a.x+(b.x-a.x)*t,a.y+(b.y-a.y)*t,a.z+(b.z-a.z)*t,a.w+(b.w-a.w)*t);
		float n=MathF.Sqrt(q.x*q.x+q.y*q.y+q.z*q.z+q.w*q.w);
		return new(q.x/n,q.y/n,q.z/n,q.w/n);
	}
}
public struct Color{
	public float r,g,b,a;
	public Color(float r,float g,float b,float a=1){this.r=r;this.g=g;this.b=b;this.a=a;}
	public static Color white=>new(1,1,1);
	public static Color black=>new(0,0,0);
	public static Color gray=>new(0.5f,0.5f,0.5f);
	/// <summary>
	/// Compares the four floats exactly, unlike Unity, where Color equality is approximate, so tiny
	/// float differences make two colors unequal here.
	/// </summary>
	public static bool operator==(Color x,Color y)=>x.r==y.r&&x.g==y.g&&x.b==y.b&&x.a==y.a;
	public static bool operator!=(Color x,Color y)=>!(x==y);
}
public struct Rect{
	public float x,y,width,height;
	public Rect(float x,float y,float w,float h){this.x=x;this.y=y;width=w;height=h;}
}
public static class Mathf{
	public static float Sin(float f)=>MathF.Sin(f);
	public static float Abs(float f)=>MathF.Abs(f);
	public static int Abs(int f)=>System.Math.Abs(f);
	public static float Clamp(float v,float a,float b)=>v<a?a:v>b?b:v;
	public static int Clamp(int v,int a,int b)=>v<a?a:v>b?b:v;
	public static float Clamp01(float v)=>Clamp(v,0,1);
	public static float Lerp(float a,float b,float t)=>a+(b-a)*Clamp01(t);
	public static float Floor(float f)=>MathF.Floor(f);
	public static float Round(float f)=>MathF.Round(f);
	public static float Max(float a,float b)=>a>b?a:b;
	public static int Max(int a,int b)=>a>b?a:b;
	public static float Repeat(float t,float l)=>Clamp(t-MathF.Floor(t/l)*l,0,l);
}
public static class Random{
	/// <summary>
	/// Seeded with 1, so every run repeats the same sequence until InitState is called, unlike
	/// Unity, which seeds its generator differently on each start.
	/// </summary>
	static System.Random r=new(1);
	public static void InitState(int s)=>r=new(s);
	/// <summary>
	/// NextDouble never returns 1, so value lies in [0,1) and the float Range never reaches b,
	/// unlike Unity, where both ends are inclusive.
	/// </summary>
	public static float value=>(float)r.NextDouble();
	public static float Range(float a,float b)=>a+value*(b-a);
	public static int Range(int a,int b)=>a<b?r.Next(a,b):a;
}
}
