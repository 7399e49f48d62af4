using UnityEngine;

public class CubicSpline
{
	public CubicSpline (Vector3[] splinePoints, bool isLooping = false)
	{
		m_isLooping = isLooping;		
		int n = splinePoints.Length;
		// A loop of n points gets three extra copies: points 0, 1 and 2 appended after the last.
		int N = (isLooping == false) ? n : n + 3; //lets wrap around three points so that we have 1 before first,  1 after last control points.
		float[] X, Y, Z;
		// Splines are a special kind of interpolation that are very useful for path smoothing.
		// We treat the spline as a function which takes a distance parameter to find points (x,y,z)

		X = new float[N]; Y = new float[N]; Z = new float[N];
		for (int i = 0; i < n; i++) {
			X[i] = splinePoints[i].x; Y[i] = splinePoints[i].y; Z[i] = splinePoints[i].z;
		}
		if (isLooping == true) { //continue wrapping around points for spline segment split vertices
			for (int i = n; i < N; i++) {
				X[i] = splinePoints[i - n].x; Y[i] = splinePoints[i - n].y; Z[i] = splinePoints[i - n].z;
			}
		}
		float[] D = new float[N];
		D[0] = 0.0f; // init	    
		float dd = 0.0f; // init

		// calculate distance for each step
		for (int i = 1; i <  N; i++) {
			dd = dd + Mathf.Sqrt( Mathf.Pow(X[i]-X[i-1],2)
				+ Mathf.Pow(Y[i]-Y[i-1],2)
				+ Mathf.Pow(Z[i]-Z[i-1],2));
			D[i] = dd;
		}
		// With looping, the usable range runs from D[1] to D[N-3], so each end segment has a real
		// neighbour. For 4 points, N is 7 and the range is D[1] to D[4], which is back at point 1.
		m_distMin = (isLooping == false) ? D[0] : D[1];
		m_distMax = (isLooping == false) ? D[N-1] : D[N-3];
		m_xSpline = new Spline2D(D, X);
		m_ySpline = new Spline2D(D, Y);
		m_zSpline = new Spline2D(D, Z);
	}

	public float Dist {get{return m_distMax;}}
	public bool IsLooping{get{return m_isLooping;}}
	public Vector3 GetSplinePoint(float d) {
		if (m_isLooping == true) {
			// Wraps d into the looped range. A very large d takes many subtractions, and a zero
			// m_distMax never exits.
			while(d > m_distMax) { d -= m_distMax; } //perform quicker than modulus
			while(d < 0) { d += m_distMax; } 
			// After wrapping, d can still fall before m_distMin, the start of the usable range.
			// One more shift moves it into the appended end segment that repeats that stretch.
			if (d < m_distMin) { d += m_distMax; } //only happens occasionally, after one frame of being below spline should update
		}
		return new Vector3(m_xSpline.GetSplinePoint(d),m_ySpline.GetSplinePoint(d),m_zSpline.GetSplinePoint(d));
	}
	public Vector3[] Interpolate(int N) {
		if (N > 0) {
			Vector3[]  cubicPoints = new Vector3[N];
			for (int i = 0; i < N; i++) {
				// The first sample is at distance 0 and the last at m_distMax. With N of 1 the
				// divisor is zero.
				cubicPoints[i] = GetSplinePoint(m_distMax * (i*1.0f / (N-1))); //interpolate to get each pt
			}
			return cubicPoints;
		}
		return null;
	}
	public class Spline2D {
		private float[] m_a, m_b;
		private float[] m_d, m_q; //m_d == length parameter (0 (for each spline), N),, m_q are 1 dim for 2 dim quaternion lerps
		private int m_index; //assumed to be 0

		public Spline2D(float[] d, float[] q) { //d == D length parameter, q == 1 dim for quaternion spline positional interp (x,y,z)
			int n = d.Length-1;
			m_d = d; m_q = q;	    	    
			// a and b parameters for each segment
			m_a = new float[n];
			m_b = new float[n];    
			float[] r = new float[n+1];	    
			// Fit a spline to the input
			SplineFit func = new SplineFit(n+1);

			// temporary values
			float h_i = 0, h_i1 = 0, g_i = 0, g_i1 = 0;

			// Setup the first line. Ignore spline damping
			h_i = d[1] - d[0];
			// The end rows give a natural spline (zero second derivative at the ends). Repeated
			// points make h_i zero and put infinities into the system.
			func.m_C[0] = 1 / h_i;
			func.m_B[0] = 2 * func.m_C[0];
			r[0] = 3 * (q[1] - q[0]) / (h_i*h_i);

			for (int i = 1; i < n; i++) {
				h_i = d[i] - d[i-1];
				h_i1 = d[i+1] - d[i];
				func.m_A[i] = 1 / h_i;
				func.m_C[i] = 1 / h_i1;
				func.m_B[i] = 2 * (func.m_A[i] + func.m_C[i]);
				g_i = q[i] - q[i-1];
				g_i1 = q[i+1] - q[i];
				r[i] = 3 * (g_i/(h_i*h_i) + g_i1/(h_i1*h_i1));
			}
			// Finally the last line
			h_i = d[n] - d[n-1];
			g_i = q[n] - q[n-1];
			func.m_A[n] = 1 / h_i;
			func.m_B[n] = 2 * func.m_A[n];
			r[n] = 3 * (g_i / (h_i*h_i));
			// Get the spline function
			float[] res = func.Fit(r);
			for(int i = 1; i <= n; i++) { //calculate temp values per segment
				h_i = d[i] - d[i-1];
				g_i = q[i] - q[i-1];
				// m_a and m_b are the Hermite-style correction terms of segment i-1, built from
				// the solved slopes at both ends.
				m_a[i-1] = res[i-1] * h_i - g_i;
				m_b[i-1] = -res[i] * h_i + g_i;
			}      
		}

		public float GetSplinePoint (float d) { //no need to use search for speed ups - just update index to the next segment if need be
			return GetSplinePoint (d, FindIndex(d)); 	//d == length (0 to N per spline), x (temp) is length remainder within boundary,
			//return point resolved within boundary per spline
		}						

		/// <summary>
		/// Walks from the last index found instead of searching, so it is cheap for slowly changing
		/// d. A value beyond the ends clamps to the first or last segment, which extrapolates.
		/// </summary>
		private int FindIndex(float d) {
			
			if (d >= m_d [m_index]) {
				while(m_index < (m_d.Length - 2))
				{
					if (d > m_d [m_index + 1]) {
						m_index++;
					} else {
						break;
					}
				}
			} else
			{
				while(m_index > 0)
				{
					if (d < m_d [m_index]) {
						m_index--;
					} else {
						break;
					}
				}
			}
			return m_index; 
		}
		private float GetSplinePoint(float d, int j) {
			// Where Cj is the spline segment containing the value d
			float h=(m_d[j+1]-m_d[j]);
			float t=(d - m_d[j])/h;
			// t runs 0 to 1 across the segment: linear blend plus a cubic bump that vanishes at
			// both ends.
			return (1-t)*m_q[j] + t*m_q[j+1] + t*(1-t)*(m_a[j]*(1-t)+m_b[j]*t);
		}
	}
	public class SplineFit {
		public SplineFit(int n) {
			m_A = new float[n];
			m_B = new float[n];
			m_C = new float[n];
		}

		public float[] Fit(float[] d) { // d = points in array along segment?
		        // TDMA solver 
			int n = m_A.Length;
			float[] cp = new float[n];
			float[] dp = new float[n];
			float[] x = new float[n];

			// initialize c-prime and d-prime
			cp[0] = m_C[0]/m_B[0];
			dp[0] = d[0]/m_B[0];

			// solve for cp and dp
			for (int i = 1; i < n; i++ ) {
				cp[i] = m_C[i]/(m_B[i]-cp[i-1]*m_A[i]);	       
			}

			for (int i = 1; i < n; i++ ) {
				dp[i] = (d[i]-dp[i-1] * m_A[i]) / (m_B[i]-cp[i-1]*m_A[i]);     
			}

			// back substitution for x
			x [n - 1] = dp [n - 1];
			for (int i = n-2; i >= 0; i--) {
				x[i] = dp[i] - cp[i]*x[i+1];
			}

			return x;
		}

		public float[] m_A, m_B, m_C;
	}

	private Spline2D m_xSpline;
	private Spline2D m_ySpline;
	private Spline2D m_zSpline;
	private float m_distMin;
	private float m_distMax;
	private bool m_isLooping;
}
