// Stand-in for the Boo/UnityScript runtime (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang): late binding by reflection, written from the scripts' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UArray = UnityScript.Lang.Array;

namespace Boo.Lang
{
	public sealed class DuckTypedAttribute : Attribute { }
}

namespace Boo.Lang.Runtime
{
	public class RuntimeServices
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		public static object Invoke(object target, string name, object[] args)
		{
			args = args ?? new object[0];
			object[] call = null;
			Type st = target as Type;
			MethodInfo m = st != null ? Pick(st, name, args, true, out call) : null;
			if (m == null) m = Pick(target.GetType(), name, args, false, out call);
			if (m == null) throw new MissingMethodException("No method " + Describe(target) + "." + name + " takes (" + ArgTypes(args) + ")");
			object r = Call(m, m.IsStatic ? null : target, call);
			// Any IEnumerator returned to a MonoBehaviour target is started as a coroutine, and
			// the Coroutine is returned instead; the real Boo runtime knows nothing of Unity and
			// returns the enumerator as is.
			if (r is IEnumerator e && target is UnityEngine.MonoBehaviour mb) return mb.StartCoroutine(e);
			return r;
		}

		public static object InvokeCallable(object target, object[] args)
		{
			if (!(target is Delegate d)) throw new ArgumentException(Describe(target) + " is not callable");
			try { return d.DynamicInvoke(args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Throw(e.InnerException); throw; }
		}

		public static object GetProperty(object target, string name)
		{
			MemberInfo m = Find(target, name, false, out object inst);
			if (m == null) throw new MissingMemberException("No readable member " + Describe(target) + "." + name);
			if (m is FieldInfo f) return f.GetValue(inst);
			return Call(((PropertyInfo)m).GetGetMethod(true), inst, null);
		}

		public static object SetProperty(object target, string name, object value)
		{
			MemberInfo m = Find(target, name, true, out object inst);
			if (m == null) throw new MissingMemberException("No writable member " + Describe(target) + "." + name);
			if (m is FieldInfo f) f.SetValue(inst, To(value, f.FieldType));
			else Call(((PropertyInfo)m).GetSetMethod(true), inst, new[] { To(value, ((PropertyInfo)m).PropertyType) });
			return value;
		}

		public static object GetSlice(object target, string name, object[] args)
		{
			object o = string.IsNullOrEmpty(name) ? target : GetProperty(target, name);
			if (o is string s) return s[ToInt(args[0])];
			if (o is System.Array a) return a.GetValue(Ints(args, args.Length));
			return Invoke(o, "get_Item", args);
		}

		public static object SetSlice(object target, string name, object[] args)
		{
			object o = string.IsNullOrEmpty(name) ? target : GetProperty(target, name);
			object value = args[args.Length - 1];
			if (o is System.Array a) a.SetValue(To(value, a.GetType().GetElementType()), Ints(args, args.Length - 1));
			else Invoke(o, "set_Item", args);
			return value;
		}

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition" && (lhs is string || rhs is string)) return Str(lhs) + Str(rhs);
			if (lhs != null && rhs != null && IsNum(lhs.GetType()) && IsNum(rhs.GetType())) return Numeric(operatorName, lhs, rhs);
			object[] args = { lhs, rhs }, call = null;
			MethodInfo m = lhs != null ? Pick(lhs.GetType(), operatorName, args, true, out call) : null;
			if (m == null && rhs != null) m = Pick(rhs.GetType(), operatorName, args, true, out call);
			if (m == null) throw new InvalidOperationException(operatorName + " does not apply to (" + ArgTypes(args) + ")");
			return Call(m, null, call);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == rhs) return true;
			if ((lhs == null || lhs is UnityEngine.Object) && (rhs == null || rhs is UnityEngine.Object))
				return (UnityEngine.Object)lhs == (UnityEngine.Object)rhs;
			if (lhs == null || rhs == null) return false;
			if (IsNum(lhs.GetType()) && IsNum(rhs.GetType())) return ToD(lhs) == ToD(rhs);
			return lhs.Equals(rhs);
		}

		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static string op_Addition(string lhs, object rhs) { return lhs + Str(rhs); }
		public static string op_Addition(object lhs, string rhs) { return Str(lhs) + rhs; }

		public static object Coerce(object value, Type toType) { return To(value, toType); }

		public static bool ToBool(object value)
		{
			switch (value)
			{
				case null: return false;
				case bool b: return b;
				case string s: return s.Length != 0;
				case UnityEngine.Object o: return o;
			}
			return !IsNum(value.GetType()) || ToD(value) != 0;
		}

		public static float UnboxSingle(object value) { return ((IConvertible)value).ToSingle(Inv); }
		public static int UnboxInt32(object value) { return ((IConvertible)value).ToInt32(Inv); }
		public static bool UnboxBoolean(object value) { return ((IConvertible)value).ToBoolean(Inv); }

		// ---- helpers ----

		internal static object To(object v, Type t)
		{
			if (v == null || t.IsInstanceOfType(v)) return v;
			Type vt = v.GetType();
			if (t.IsArray && (v is UArray || v is System.Array))
			{
				IList src = v is UArray ua ? (IList)ua.items : (System.Array)v;
				System.Array r = System.Array.CreateInstance(t.GetElementType(), src.Count);
				for (int i = 0; i < src.Count; i++) r.SetValue(To(src[i], t.GetElementType()), i);
				return r;
			}
			if (IsNum(vt) && (IsNum(t) || t.IsEnum))
			{
				if ((v is float || v is double) && t != typeof(float) && t != typeof(double) && t != typeof(decimal))
					v = Math.Truncate(ToD(v));
				return t.IsEnum ? Enum.ToObject(t, Convert.ToInt64(v, Inv)) : Convert.ChangeType(v, t, Inv);
			}
			MethodInfo op = Implicit(vt, t);
			if (op != null) return Call(op, null, new[] { v });
			throw new InvalidCastException("Cannot convert " + vt + " to " + t);
		}

		static MethodInfo Implicit(Type from, Type to)
		{
			foreach (Type owner in new[] { from, to })
				foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
					if (m.Name == "op_Implicit" && to.IsAssignableFrom(m.ReturnType) && m.GetParameters()[0].ParameterType.IsAssignableFrom(from))
						return m;
			return null;
		}

		// How well a value fits a parameter type: -1 not at all, higher is better.
		static int Fit(object v, Type p)
		{
			if (p.IsByRef || p.IsPointer) return -1;
			if (v == null) return p.IsValueType && Nullable.GetUnderlyingType(p) == null ? -1 : 1;
			Type vt = v.GetType();
			if (vt == p) return 4;
			if (p.IsInstanceOfType(v)) return 3;
			if (IsNum(vt) && IsNum(p)) return p == typeof(float) || p == typeof(double) ? 2 : 1;
			if (p.IsArray && v is UArray) return 1;
			return Implicit(vt, p) != null ? 1 : -1;
		}

		static int Score(ParameterInfo[] ps, object[] args, bool expand)
		{
			int n = expand ? ps.Length - 1 : ps.Length;
			if (expand ? args.Length < n : args.Length != n) return -1;
			int total = 0;
			for (int i = 0; i < args.Length; i++)
			{
				int f = Fit(args[i], i < n ? ps[i].ParameterType : ps[n].ParameterType.GetElementType());
				if (f < 0) return -1;
				total += f;
			}
			return total;
		}

		static MethodInfo Pick(Type t, string name, object[] args, bool staticOnly, out object[] call)
		{
			MethodInfo best = null;
			int bestScore = -1;
			bool bestExpand = false;
			for (Type c = t; c != null; c = c.BaseType)
				foreach (MethodInfo m in c.GetMethods(All))
				{
					if (m.Name != name || m.IsGenericMethodDefinition || (staticOnly && !m.IsStatic)) continue;
					ParameterInfo[] ps = m.GetParameters();
					int s = Score(ps, args, false);
					bool expand = false;
					if (ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false))
					{
						int s2 = Score(ps, args, true);
						if (s2 > s) { s = s2; expand = true; }
					}
					if (s > bestScore) { best = m; bestScore = s; bestExpand = expand; }
				}
			call = best == null ? null : Args(best.GetParameters(), args, bestExpand);
			return best;
		}

		static object[] Args(ParameterInfo[] ps, object[] args, bool expand)
		{
			object[] r = new object[ps.Length];
			int n = expand ? ps.Length - 1 : ps.Length;
			for (int i = 0; i < n; i++) r[i] = To(args[i], ps[i].ParameterType);
			if (expand)
			{
				Type et = ps[n].ParameterType.GetElementType();
				System.Array rest = System.Array.CreateInstance(et, args.Length - n);
				for (int i = n; i < args.Length; i++) rest.SetValue(To(args[i], et), i - n);
				r[n] = rest;
			}
			return r;
		}

		static object Call(MethodInfo m, object inst, object[] args)
		{
			return m.Invoke(inst, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		// A field or property by name: a Type target means its static members (else the Type object's own);
		// base classes are searched too, private members included.
		internal static MemberInfo Find(object target, string name, bool write, out object inst)
		{
			Type st = target as Type;
			MemberInfo m = st != null ? Lookup(st, name, true, write) : null;
			if (m == null) m = Lookup(target.GetType(), name, false, write);
			inst = m == null || IsStatic(m) ? null : target;
			return m;
		}

		static MemberInfo Lookup(Type t, string name, bool staticOnly, bool write)
		{
			for (; t != null; t = t.BaseType)
				foreach (MemberInfo m in t.GetMember(name, MemberTypes.Field | MemberTypes.Property, All))
				{
					FieldInfo f = m as FieldInfo;
					PropertyInfo p = m as PropertyInfo;
					if ((p != null && p.GetIndexParameters().Length > 0) || (staticOnly && !IsStatic(m))) continue;
					bool ok = f != null ? !write || !(f.IsInitOnly || f.IsLiteral)
						: (write ? p.GetSetMethod(true) : p.GetGetMethod(true)) != null;
					if (ok) return m;
				}
			return null;
		}

		static bool IsStatic(MemberInfo m)
		{
			if (m is FieldInfo f) return f.IsStatic;
			PropertyInfo p = (PropertyInfo)m;
			return (p.GetGetMethod(true) ?? p.GetSetMethod(true)).IsStatic;
		}

		static bool IsNum(Type t)
		{
			return t == typeof(int) || t == typeof(float) || t == typeof(double) || t == typeof(long) || t == typeof(short)
				|| t == typeof(byte) || t == typeof(sbyte) || t == typeof(ushort) || t == typeof(uint) || t == typeof(ulong) || t == typeof(decimal);
		}

		static double ToD(object v) { return Convert.ToDouble(v, Inv); }
		static int ToInt(object v) { return Convert.ToInt32(v, Inv); }

		static int[] Ints(object[] args, int count)
		{
			int[] r = new int[count];
			for (int i = 0; i < count; i++) r[i] = ToInt(args[i]);
			return r;
		}

		static object Numeric(string op, object a, object b)
		{
			double x = ToD(a), y = ToD(b);
			switch (op)
			{
				case "op_GreaterThan": return x > y;
				case "op_LessThan": return x < y;
				case "op_GreaterThanOrEqual": return x >= y;
				case "op_LessThanOrEqual": return x <= y;
			}
			Type ta = a.GetType(), tb = b.GetType();
			bool dbl = ta == typeof(double) || tb == typeof(double) || ta == typeof(decimal) || tb == typeof(decimal);
			if (dbl || ta == typeof(float) || tb == typeof(float))
			{
				double r;
				switch (op)
				{
					case "op_Addition": r = x + y; break;
					case "op_Subtraction": r = x - y; break;
					case "op_Multiply": r = x * y; break;
					case "op_Division": r = x / y; break;
					case "op_Modulus": r = x % y; break;
					default: throw new InvalidOperationException(op + " does not apply to numbers");
				}
				return dbl ? (object)r : (float)r;
			}
			long p = Convert.ToInt64(a, Inv), q = Convert.ToInt64(b, Inv), l;
			switch (op)
			{
				case "op_Addition": l = p + q; break;
				case "op_Subtraction": l = p - q; break;
				case "op_Multiply": l = p * q; break;
				case "op_Division": l = p / q; break;
				case "op_Modulus": l = p % q; break;
				default: throw new InvalidOperationException(op + " does not apply to numbers");
			}
			bool lng = ta == typeof(long) || tb == typeof(long) || ta == typeof(ulong) || tb == typeof(ulong) || ta == typeof(uint) || tb == typeof(uint);
			return lng ? (object)l : (int)l;
		}

		static string Str(object v)
		{
			if (v == null) return "";
			if (v is char c) return c.ToString();
			return Convert.ToString(v, Inv);
		}

		static string Describe(object target)
		{
			return target == null ? "null" : target is Type t ? t.Name : target.GetType().Name;
		}

		static string ArgTypes(object[] args)
		{
			return string.Join(", ", System.Array.ConvertAll(args, a => a == null ? "null" : a.GetType().Name));
		}
	}
}

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		internal ArrayList items { get { return InnerList; } }

		public Array() { }
		public Array(params object[] items) { if (items != null) this.items.AddRange(items); }

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public int length { get { return items.Count; } }

		public int push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		public static implicit operator Array(System.Array array)
		{
			if (array == null) return null;
			Array r = new Array();
			foreach (object o in array) r.items.Add(o);
			return r;
		}
	}

	public static class Extensions
	{
		public static int get_length(System.Array a) { return a.Length; }
		public static int get_length(string s) { return s.Length; }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture); }
		public static int parseInt(float value) { return (int)value; }
		public static float parseFloat(string value) { return float.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture); }
		public static float parseFloat(int value) { return value; }
	}

	public class UnityRuntimeServices : Boo.Lang.Runtime.RuntimeServices
	{
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			return Boo.Lang.Runtime.RuntimeServices.Invoke(target, name, args);
		}

		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj is Array a) return a.items.GetEnumerator();
			return ((IEnumerable)obj).GetEnumerator();
		}

		// The enumerated values the scripts update are references: nothing to write back.
		public static void Update(IEnumerator e, object newValue) { }

		// Writes each changed value back to its owner, innermost first; stops at the first value that is
		// a reference (its owner already sees the change) or whose member cannot be written.
		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange c in changes)
				if (c.value == null || !c.value.GetType().IsValueType || !c.Propagate()) return;
		}

		public abstract class ValueTypeChange
		{
			internal object target, value;
			internal abstract bool Propagate();
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			readonly string member;

			public MemberValueTypeChange(object target, string member, object value)
			{
				this.target = target;
				this.member = member;
				this.value = value;
			}

			internal override bool Propagate()
			{
				if (target == null || Find(target, member, true, out object _) == null) return false;
				SetProperty(target, member, value);
				return true;
			}
		}

		public class SliceValueTypeChange : ValueTypeChange
		{
			readonly object index;

			public SliceValueTypeChange(object target, object index, object value)
			{
				this.target = target;
				this.index = index;
				this.value = value;
			}

			internal override bool Propagate()
			{
				if (target == null) return false;
				SetSlice(target, "", new[] { index, value });
				return true;
			}
		}
	}
}
