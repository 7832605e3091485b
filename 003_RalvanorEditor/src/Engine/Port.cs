/*
 * These are typed values that sit on node inputs and outputs. Set reads a port's declaration from
 * a Command, FromString parses a text value into the port, and ToString writes it back out.
 * Vector, rect and color ports hold one PortFloat per component, reachable through GetComponent
 * and parsed from space-separated text. ClonePort makes a memberwise copy and clears the
 * connection and owner; composite ports also rebuild their component arrays so that clones do not
 * share component values. Connected reports whether OutputPort is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Globalization;

using Ralvanor.Engine;

namespace Ralvanor.Editor.Engine
{
	public abstract class Port
	{
		internal PortType Type;
		internal string Name;
		internal string Desc;
		/// <summary>
		/// The port this one is connected to; null means unconnected, which both Connected and
		/// ClonePort rely on.
		/// </summary>
		internal Port OutputPort = null;
		internal Node OwnerNode;
		internal bool Input;

		/// <summary>
		/// Each subclass parses its own text form here; Node.Set feeds attribute strings to it.
		/// </summary>
		internal abstract void FromString(string str);
		internal virtual void Set(Command cmd)
		{
			// Enum.Parse is case-insensitive here, but it throws on a name that is not a PortType.
			Type = (PortType)Enum.Parse(typeof(PortType), cmd.GetString("Type"), true);
			Name = cmd.GetString("Name");
			Desc = cmd.GetString("Desc");
			Input = cmd.GetBool("Input");
		}
		internal virtual Port GetComponent(string p)
		{
			return null;
		}

		internal bool Connected { get { return OutputPort != null; } }

		public virtual Port ClonePort()
		{
			// MemberwiseClone copies reference fields as references, so subclasses holding arrays
			// or other objects must replace them after this call.
			Port p = (Port)this.MemberwiseClone();

			p.OutputPort = null;
			p.OwnerNode = null;

			return p;
		}

		// determine if this port can/cant be connected to another port
        public bool IsCompatableWith(PortType pt1)
		{
			// An exact type match always passes; otherwise both types must be among Bool, Int and
			// Float. For example, Int against Float returns true, and a pair where either side is
			// outside those three returns false.
			if (pt1 == Type) return true;
            bool pt1Float = pt1 == PortType.Bool || pt1 == PortType.Int || pt1 == PortType.Float;
            bool ptFloat = Type == PortType.Bool || Type == PortType.Int || Type == PortType.Float;
            if (!pt1Float || !ptFloat) return false;
			return true;
		}
	}

	internal class PortBool : Port
	{
		internal bool Value;
		public override string ToString()
		{
			return Value.ToString();
		}
		internal override void FromString(string v)
		{
			// Only "on", "true" (both case-insensitive) or "1" give true; any other text,
			// including "yes" or "2", gives false.
			if (string.Compare(v, "on", true) == 0
				|| string.Compare(v, "true", true) == 0 || v == "1")
				Value = true;
			else
				Value = false;
		}
	}

	internal class PortInt : Port
	{
		internal int Min;
		internal int Max;
		internal int Value;
		/// <summary>
		/// Named values such as enum-style choices; PortInt does not override ClonePort, so clones
		/// share this list with the template port.
		/// </summary>
		internal List<ValueName> ValueNames = new List<ValueName>();
		internal override void Set(Command cmd)
		{
			base.Set(cmd);
			Min = cmd.GetInt("Min");
			Max = cmd.GetInt("Max");

			ValueName vn;
			foreach (Command c in cmd.Children)
			{
				if (c.Name != "Values") continue;
				// Capacity grows by the child count of each "Values" block, so several blocks
				// append to one list.
				ValueNames.Capacity = ValueNames.Count + c.Children.Count;
				foreach (Command vc in c.Children)
				{
					vn = new ValueName();
					vn.Name = vc.GetString("Name");
					vn.Value = vc.GetInt("Value");
					ValueNames.Add(vn);
				}
			}
		}

		/// <summary>
		/// A linear search that returns the first name whose value equals v, or null when nothing
		/// matches.
		/// </summary>
		internal string GetValueName(int v)
		{
			if (ValueNames.Count == 0) return null;
			for (int i = 0; i < ValueNames.Count; i++)
			{
				if (v == ValueNames[i].Value) return ValueNames[i].Name;
			}
			return null;
		}
		public override string ToString()
		{
			return Value.ToString();
		}

		/// <summary>
		/// Numeric text wins first: "3" sets 3 even if a named value "3" exists. Otherwise a
		/// case-insensitive name lookup runs, and unknown text leaves Value unchanged.
		/// </summary>
		internal override void FromString(string v)
		{
			int i = 0;
			if (int.TryParse(v, out i))
			{
				Value = i;
			}
			else
			{
				if (ValueNames.Count > 0)
				{
					bool found = false;
					foreach (ValueName vn in ValueNames)
					{
						// There is no break here, so when two names match, the later entry's value
						// is kept.
						if (string.Compare(vn.Name, v, true) == 0)
						{
							this.Value = vn.Value;
							found = true;
						}
					}

					if (!found)
					{
						Trace.WriteLine("Unable to find value '" + v + "' in '" + this.Name + "'");
					}
				}
			}
		}
	}

	internal class PortFloat : Port
	{
		internal float Min;
		internal float Max;
		internal float Value;
		/// <summary>
		/// The default of 0.01 remains only when Set is never called; Set overwrites it with the
		/// command's Step.
		/// </summary>
		internal float Step = 0.01f;
		internal override void Set(Command cmd)
		{
			base.Set(cmd);
			Min = cmd.GetFloat("Min");
			Max = cmd.GetFloat("Max");
			Step = cmd.GetFloat("Step");
		}
		public override string ToString()
		{
			return Value.ToString(CultureInfo.InvariantCulture);
		}
		internal override void FromString(string v)
		{
			// On failed parse, TryParse writes 0 into Value rather than leaving the old value.
			// Values use the dot as in scene files and the engine protocol, whatever the culture.
			float.TryParse(v, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out Value);
		}
	}

	internal class PortVector2 : Port
	{
		/// <summary>
		/// The components, in order x and y; GetComponent and FromString index into this array.
		/// </summary>
		internal PortFloat[] Values = new PortFloat[2];

		internal PortVector2()
		{
			for (int i = 0; i < 2; i++) Values[i] = new PortFloat();
		}

		internal override void Set(Command cmd)
		{
			base.Set(cmd);
			// Each of these arrays must have at least two entries, or the loop below throws.
			float[] Min = cmd.GetFloatArray("Min");
			float[] Max = cmd.GetFloatArray("Max");
			float[] Step = cmd.GetFloatArray("Step");
			string[] comp = new string[] {"x", "y"};
			for (int i = 0; i < 2; i++)
			{
				Values[i].Min = Min[i];
				Values[i].Max = Max[i];
				Values[i].Step = Step[i];
				// For example, a port named "Pos" gets components named "Pos.x" and "Pos.y".
				Values[i].Name = this.Name + "." + comp[i];
				Values[i].Desc = this.Desc + " " + comp[i];
			}
		}
		internal override Port GetComponent(string p)
		{
			if (p == "x" || p == "X") return Values[0];
			else if (p == "y" || p == "Y") return Values[1];
			return null;
		}

		public override string ToString()
		{
			return Values[0].ToString() + " " + Values[1].ToString();
		}
		internal override void FromString(string v)
		{
			// Expects at least two space-separated parts; the first two are parsed and any later
			// parts are ignored.
			string[] s = v.Split(' ');
			for (int i = 0; i < 2; i++)
			{
				Values[i].FromString(s[i]);
			}
		}

		public override Port ClonePort()
		{
			PortVector2 pv = (PortVector2)base.ClonePort();
			// A fresh array with cloned components keeps the copy from sharing PortFloat objects
			// with the source port.
			pv.Values = new PortFloat[2];
			for (int i = 0; i < this.Values.Length; i++)
				pv.Values[i] = (PortFloat)this.Values[i].ClonePort();

			return pv;
		}
	}

	internal class PortVector : Port
	{
		/// <summary>
		/// The components x, y and z; FromString requires at least three space-separated parts.
		/// </summary>
		internal PortFloat[] Values = new PortFloat[3];

		internal PortVector()
		{
			for (int i = 0; i < 3; i++) Values[i] = new PortFloat();
		}

		internal override void Set(Command cmd)
		{
			base.Set(cmd);
			float[] Min = cmd.GetFloatArray("Min");
			float[] Max = cmd.GetFloatArray("Max");
			float[] Step = cmd.GetFloatArray("Step");
			string[] comp = new string[] { "x", "y", "z" };
			for (int i = 0; i < 3; i++)
			{
				Values[i].Min = Min[i];
				Values[i].Max = Max[i];
				Values[i].Step = Step[i];
				Values[i].Name = this.Name + "." + comp[i];
				Values[i].Desc = this.Desc + " " + comp[i];
			}
		}
		internal override Port GetComponent(string p)
		{
			if (p == "x" || p == "X") return Values[0];
			else if (p == "y" || p == "Y") return Values[1];
			else if (p == "z" || p == "Z") return Values[2];
			return null;
		}

		public override string ToString()
		{
			return Values[0].ToString() + " " + Values[1].ToString() + " " + Values[2].ToString();
		}
		internal override void FromString(string v)
		{
			string[] s = v.Split(' ');
			for (int i = 0; i < 3; i++)
			{
				Values[i].FromString(s[i]);
			}
		}

		public override Port ClonePort()
		{
			PortVector pv = (PortVector)base.ClonePort();
			pv.Values = new PortFloat[3];
			for(int i=0 ;i<this.Values.Length ;i++)
				pv.Values[i] = (PortFloat)this.Values[i].ClonePort();
			
			return pv;
		}
	}

	internal class PortRect : Port
	{
		/// <summary>
		/// The components x, y, w and h, in that order, matching the names built in Set.
		/// </summary>
		internal PortFloat[] Values = new PortFloat[4];

		internal PortRect()
		{
			for (int i = 0; i < 4; i++) Values[i] = new PortFloat();
		}
		
		internal override void Set(Command cmd)
		{
			base.Set(cmd);
			float[] Min = cmd.GetFloatArray("Min");
			float[] Max = cmd.GetFloatArray("Max");
			float[] Step = cmd.GetFloatArray("Step");
			string[] comp = new string[] {"x", "y", "w","h"};
			for (int i = 0; i < 4; i++)
			{
				Values[i].Min = Min[i];
				Values[i].Max = Max[i];
				Values[i].Step = Step[i];
				Values[i].Name = this.Name + "." + comp[i];
				Values[i].Desc = this.Desc + " " + comp[i];
			}
		}
		internal override Port GetComponent(string p)
		{
			if (p == "x" || p == "X") return Values[0];
			else if (p == "y" || p == "Y") return Values[1];
			else if (p == "w" || p == "W") return Values[2];
			else if (p == "h" || p == "H") return Values[3];
			return null;
		}

		public override string ToString()
		{
			return Values[0].ToString() + " " + Values[1].ToString() + " " + Values[2].ToString()
				+ " " + Values[3].ToString();
		}
		internal override void FromString(string v)
		{
			string[] s = v.Split(' ');
			// Limiting the count to the number of parts lets short strings such as "1 2" update
			// only x and y.
			int l = Math.Min(4, s.Length);
			for (int i = 0; i < l; i++)
			{
				Values[i].FromString(s[i]);
			}
		}

		public override Port ClonePort()
		{
			PortRect pv = (PortRect)base.ClonePort();
			pv.Values = new PortFloat[4];
			for(int i=0 ;i<this.Values.Length ;i++)
				pv.Values[i] = (PortFloat)this.Values[i].ClonePort();
			
			return pv;
		}
	}

	internal class PortColor : Port
	{
		internal PortFloat[] Values = new PortFloat[4];

		internal PortColor()
		{
			for (int i = 0; i < 4; i++) Values[i] = new PortFloat();
		}
		internal override void Set(Command cmd)
		{
			base.Set(cmd);
			float[] Min = cmd.GetFloatArray("Min");
			float[] Max = cmd.GetFloatArray("Max");
			// Color reads no Step, so its components keep the PortFloat default of 0.01.
			string[] comp = new string[] { "r", "g", "b", "a" };
			for (int i = 0; i < 4; i++)
			{
				Values[i].Min = Min[i];
				Values[i].Max = Max[i];
				Values[i].Name = this.Name + "." + comp[i];
				Values[i].Desc = this.Desc + " " + comp[i];
			}
		}
		internal override Port GetComponent(string p)
		{
			if (p == "r" || p == "R") return Values[0];
			else if (p == "g" || p == "G") return Values[1];
			else if (p == "b" || p == "B") return Values[2];
			else if (p == "a" || p == "A") return Values[3];
			return null;
		}

		public override string ToString()
		{
			return Values[0].ToString() + " " + Values[1].ToString() + " " + Values[2].ToString()
				+ " " + Values[3].ToString();
		}
		internal override void FromString(string v)
		{
			string[] s = v.Split(' ');
			// Parts past the fourth, such as the empty one after a trailing space, are ignored.
			// Fewer parts update only the leading channels.
			for (int i = 0; i < Math.Min(4, s.Length); i++)
			{
				Values[i].FromString(s[i]);
			}
		}

		public override Port ClonePort()
		{
			PortColor pv = (PortColor)base.ClonePort();
			pv.Values = new PortFloat[4];
			for(int i=0 ;i<this.Values.Length ;i++)
				pv.Values[i] = (PortFloat)this.Values[i].ClonePort();
			
			return pv;
		}
	}

	internal class PortString : Port
	{
        /// <summary>
        /// Starting from an empty string keeps ToString and ClonePort from receiving null before a
        /// value is set.
        /// </summary>
        internal string Value = "";
		public override string ToString()
		{
			return Value;
		}
		internal override void FromString(string v)
		{
			Value = v;
		}
		public override Port ClonePort()
		{
			// clones *all* fields without having to do each individually
			PortString ps = (PortString)base.ClonePort();
			// Value is already a copied reference after the base clone; string.Clone returns the
			// same instance.
			ps.Value = (String)ps.Value.Clone();
			return ps;
		}
	}
}
