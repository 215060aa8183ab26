/*
 * Stores timed keyframes and evaluates them at any time: floats and vectors follow
 * tension-continuity-bias cubic segments, and ints step. Keys are added first, and a loop may then
 * be closed with the single-time Add. Init then sets each key's segment end and, for the spline
 * tracks, its coefficients P1-P3. Interpolate finds the segment with FindInterpolate, which caches
 * the last index in cur, and evaluates P + P1·s + P2·s² + P3·s³ for s from 0 to 1.
 */
using System;
using System.Collections;

namespace Meltevio.Math3d
{
	class Key {
		internal object P, P1, P2, P3;
		internal float tens, bias, cont;
		internal float easeto, easefrom;
		internal float tmin, tmax;

		/// <summary>
		/// The P fields are object references, so the copy shares the same value objects.
		/// </summary>
		internal Key Copy() {
			Key k = new Key();
			k.P = P;
			k.P1 = P1;
			k.P2 = P2;
			k.P3 = P3;
			k.tens = tens;
			k.bias = bias;
			k.cont = cont;
			k.easeto = easeto;
			k.easefrom = easefrom;
			k.tmin = tmin;
			k.tmax = tmax;
			return k;
		}
	}

	public abstract class Track
	{
		protected bool m_bIsLoop = false;
		public bool IsLoop {get {return m_bIsLoop;}}
		public virtual float Length {get{return 0.0f;}}
		public void Add(float t, object val)
		{
			Add(t, val, 0.0f, 0.0f, 0.0f);
		}
		public virtual void Init() {}
		public virtual void Add(float t) {}
		public virtual void Add(float t, object val, float tens, float bias, float cont) {}

		public virtual Type Type() { return typeof(object); }

		public virtual object Interpolate(float t) { return null; }
		public virtual object Interpolate(float t, object p) { return Interpolate(t); }
		public virtual object Derive(float t) { return null; }
		public virtual object Derive(float t, object p) { return Derive(t); }
	}

	/// <summary>
	/// keys stay sorted by tmin, and tmax is the last key time or the loop end.
	/// </summary>
	abstract class BaseTrack : Track {
		protected int flags;
		protected float tmin, tmax;
		protected ArrayList keys;
		protected int cur;

		public BaseTrack(){
			keys = new ArrayList();
			cur = 0;
  			tmin = 0.0f;
  			tmax = 0.0f;
  			flags = 0;
		}

		public int Keys {get {return keys.Count;}}
		public override float Length {get{return tmax;}}

		/// <summary>
		/// Returns the key whose segment holds t and sets s to the fraction through that segment,
		/// trying cur first and otherwise scanning from key 0. Loops wrap t below tmax; other
		/// tracks clamp t to the end, where the second-to-last key with s = 1 yields the last
		/// value. Example: keys at 0, 2, 4 and t = 3 give index 1, s = 0.5; with a loop ending at
		/// 6, t = 7 wraps to 1 and gives index 0, s = 0.5.
		/// </summary>
		protected int FindInterpolate(float t, out float s) {
			if(m_bIsLoop)
				for(;t>=tmax;t-=tmax) ;
  			else if(t > tmax) t = tmax;
    
  			Key k = (Key)keys[cur];
			if(t >= k.tmin) {
      			if(t <= k.tmax) {
					s = (t-k.tmin)/(k.tmax-k.tmin);
					return cur;
				}
    		} else {
      			cur = 0;
      			if(t <= tmin) {
					s = 0.0f;
					return cur;
				}
    		}
 			if(t >= tmax) {
				cur = this.keys.Count-2;
				k = (Key)keys[cur];
				s = 1.0f;
				return cur;
			}
 
  			cur = 0;
			while(cur < keys.Count) {
      			k = (Key)keys[cur];
      			if(t < k.tmin) {
					cur = 0;
					s = 0;
					return cur;
				}
      			if(t <= k.tmax) break;
				++cur;
			}
 			s = (t-k.tmin)/(k.tmax-k.tmin);
  			return cur;
		}

		/// <summary>
		/// The scan inserts the new key before the first later key, keeping time order, and an
		/// equal time throws. Keys added after Init have no coefficients until Init runs again.
		/// </summary>
		public override void Add(float t, object val, float tens, float bias, float cont) {
    		if (t < 0) {
				throw new Exception("Negative time is not allowed.");
    		}
    		if (t < tmin)
				tmin = t;
    		if (t >= tmax) {
      			if(IsLoop) {
					throw new Exception("Invalid loop.");
				} else 
					tmax = t;
    		}
    		int i;
    		Key k;
    		for(i=0; i<keys.Count; i++){
      			k = (Key)keys[i];
      			if(t < k.tmin) break;
      			if(t == k.tmin) {
					throw new Exception("Key for time " + t + " already defined.");
				}
      			if(k.tmin < t && t < k.tmax){
					++i;
					break;
				}
    		}
      
    		k = new Key();
    		k.P = val;
    		k.tens = tens;
    		k.bias = bias;
    		k.cont = cont;
    		k.tmin = t;
    		k.easefrom = 0.0f;
    		k.easeto = 0.0f;
    		keys.Insert(i, k);
  		}

  		/// <summary>
  		/// The loop end must be later than every key, and keys at or past it are rejected
  		/// afterwards.
  		/// </summary>
  		public override void Add(float t){
    		if(t <= tmax) {
				throw new Exception("Invalid loop.");
    		}
    		tmax = t;
    		m_bIsLoop = true;
  		}

		/// <summary>
		/// Needs a key at time 0; with only one key nothing is fitted and Interpolate returns that
		/// key's value. Each pass fits the segment i0→i1, with last and i2 as its outer neighbours,
		/// which are null at an open end.
		/// </summary>
		public override void Init() {
    		if(keys.Count == 0) {
      			throw new Exception("Invalid loop - no keys.");
    		}
    		if(((Key)keys[0]).tmin != 0.0f) {
      			throw new Exception("Invalid loop - zero time key not defined.");
    		}
    		if(keys.Count < 2) {return;}
    		Key i0 = (Key) keys[0];
    		Key i1 = (Key) keys[1];
    		int end = keys.Count;
    		Key last;
    		// In a loop, the final key shifted back by tmax comes before key 0, and copies of keys
    		// 0 and 1 shifted forward come after the final key. An extra pass then fits the
    		// closing segment back to key 0's value at tmax.
    		if(m_bIsLoop) {
				++end;
				last = ((Key)keys[keys.Count-1]).Copy();
				last.tmin -= tmax;
			} 
			else last = null;
    		for(int i=2; i<=end; ++i) {
      			Key i2;
      			if(i < keys.Count) i2 = (Key)keys[i];
      			else if(m_bIsLoop) {
					if(i == keys.Count) {
						i2 = ((Key)keys[0]).Copy();
						i2.tmin = tmax;
					} else {
						i2 = ((Key)keys[1]).Copy();
						i2.tmin = tmax + ((Key)keys[1]).tmin - ((Key)keys[0]).tmin;
					}
				} else {
					i2 = null;
				}
				float tens0 = 1.0f - i0.tens;
				float cont0 = 1.0f - i0.cont;
				float cont1 = 1.0f + i0.cont;
				float bias0 = 1.0f - i0.bias;
				float bias1 = 1.0f + i0.bias;
				
				// Tangent scale for uneven key spacing: twice this segment's length over the span
				// around the key. Keys at 0, 1, 2 give 2·1/2 = 1, the same value as a missing
				// neighbour.
				float dtb;
				if(last == null)
					dtb = 1.0f;
				else dtb = 2.0f * (i1.tmin - i0.tmin)/(i1.tmin - last.tmin);
				float out0 = 0.5f * dtb * tens0 * cont1 * bias1;
				float out1 = 0.5f * dtb * tens0 * cont0 * bias0;
      			float tens1 = 1.0f - i1.tens;
      			float cont2 = 1.0f - i1.cont;
      			float cont3 = 1.0f + i1.cont;
      			float bias2 = 1.0f - i1.bias;
      			float bias3 = 1.0f + i1.bias;                

				float dta;
				if (i2 == null)
					dta = 1.0f;
				else
					dta = 2.0f * (i1.tmin - i0.tmin) / (i2.tmin - i0.tmin);
				float in0 = 0.5f * dta * tens1 * cont2 * bias3;
				float in1 = 0.5f * dta * tens1 * cont3 * bias2;

				CalcPoints(last, i0, i1, i2, in0, in1, out0, out1);
      
				i0.tmax = i1.tmin;
				last = i0;
				i0 = i1;
				i1 = i2;
			}
			i0.tmax = tmax;
			cur = 0;
  		}

		protected virtual void CalcPoints(Key i0, Key i1, Key i2, Key i3, float in0, float in1, float out0, float out1) {}
	}
	class FloatTrack : BaseTrack {
		/// <summary>
		/// Hermite fit of the segment i1→i2 from the end tangents m0 and m1, with P2 and P3 chosen
		/// so that s = 1 gives P + a, which is i2's value, with slope m1. A missing neighbour
		/// reuses a, so two keys with zero tension, continuity and bias give m0 = m1 = a and P2 =
		/// P3 = 0, a straight line.
		/// </summary>
		protected override void CalcPoints(Key i0, Key i1, Key i2, Key i3, float in0, float in1, float out0, float out1) {
	    		float a = (float)i2.P - (float)i1.P;
				float b;
				if(i0 != null) b = (float)i1.P - (float)i0.P;
				else b = a;
				float c;
				if(i3 != null) c = (float)i3.P - (float)i2.P;
				else c = a;
				float m0 = a*out1 + b*out0;
				float m1 = c*in1 + a*in0;
				i1.P1 = m0;
				i1.P2 = -m1 + a*3 - m0*2;
				i1.P3 = m1 - a*2 + m0;
  		}
		public override object Interpolate(float t) {
			if(keys.Count < 2) {
				if(keys.Count == 0)
					throw new Exception("No keys in track.");
				return (float)((Key)keys[0]).P;
			}
    		float s; 
    		Key i1 = (Key)keys[FindInterpolate(t, out s)];
    		return (float)(i1.P) + s*((float)(i1.P1) + s*((float)(i1.P2) + s*(float)(i1.P3)));
		}

    		public override void Add(float t, object o, float tens, float bias, float cont){
      			float val;
     			try {
					val = (float)Convert.ToDouble(o);
	  			} catch {
					throw new Exception("Cannot add type " + o.GetType() + " to " + this.GetType() + ".");
				}
      			base.Add(t, val, tens, bias, cont);
    		}
  	}
  	class IntTrack : BaseTrack {
		/// <summary>
		/// Steps need no coefficients, so this Init only sets segment ends and does not require a
		/// key at time 0.
		/// </summary>
		public override void Init() {
    			if(keys.Count < 2) return;
    			for(int i=0; i<keys.Count-1; ++i) {
      				Key s = (Key)(keys[i]);
      				Key e = (Key)(keys[i+1]);
      				s.tmax = e.tmin;
    			}
    			((Key)keys[keys.Count-1]).tmax = tmax;
    			cur = 0;
  		}
    		public override object Interpolate(float t) {
			if(keys.Count < 2) {
				if(keys.Count == 0)
					throw new Exception("No keys in track.");
				return (int)((Key)keys[0]).P;
			}
    			float d;
    			int i = FindInterpolate(t, out d);
    			// At the end of a segment (d = 1) the next key's value holds.
    			if(d >= 1.0f) ++i;
    			return (int)((Key)keys[i]).P;
   		}
    		public override void Add(float t, object o, float tens, float bias, float cont){
      			// Only boxed int values pass, matching the casts in Interpolate.
      			if(!(o is int)) {
					throw new Exception("Cannot add type " + o.GetType() + " to " + this.GetType() + ".");
				}
      			base.Add(t, o, tens, bias, cont);
    		}
  	}
	class VectorTrack : BaseTrack {
		protected override void CalcPoints(Key i0, Key i1, Key i2, Key i3, float in0, float in1, float out0, float out1) {
			Vector a = (Vector)i2.P - (Vector)i1.P;
			Vector b;
			if(i0 != null) b = (Vector)i1.P - (Vector)i0.P;
			else b = a;
			Vector c;
			if(i3 != null) c = (Vector)i3.P - (Vector)i2.P;
			else c = a;
			Vector m0 = a*out1 + b*out0;
			Vector m1 = c*in1 + a*in0;
			i1.P1 = m0;
			i1.P2 = -m1 + a*3 - m0*2;
			i1.P3 = m1 - a*2 + m0;
		}
		/// <summary>
		/// Returns the normalised P1 + 2·P2·s + 3·P3·s², the direction of travel at t.
		/// </summary>
		public override object Derive(float t) {
			if(keys.Count < 2) {
    			if(keys.Count == 0)
					throw new Exception("No keys in track.");
    			return (Vector)((Key)keys[0]).P;
			}
			float s;
			Key i1 = (Key)keys[FindInterpolate(t, out s)];
			return (((Vector)i1.P1) + ((Vector)i1.P2*2+(Vector)i1.P3*3*s)*s).Normalize();
		}

		public override object Interpolate(float t) {
			if(keys.Count < 2) {
				if(keys.Count == 0)
					throw new Exception("No keys in track.");
				return (Vector)((Key)keys[0]).P;
			}
			float s;
			Key i1 = (Key)keys[FindInterpolate(t, out s)];
			return (Vector)i1.P + ((((Vector)i1.P1) + ((Vector)i1.P2 + (Vector)i1.P3*s)*s) * s);
		}

		public override void Add(float t, object o, float tens, float bias, float cont){
			if(!(o is Vector)) {
    			throw new Exception("Cannot add type " + o.GetType() + " to " + this.GetType() + ".");
			}
			if(((Vector)o).W != 1) {
    			throw new Exception("Only vertexes can be interpolated.");
			}
			base.Add(t, o, tens, bias, cont);
		}
	}
}
