// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices), which Timer6 calls for + of a
// number and a string; Boo.Lang is not served. Written from that call; not the library itself.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime {

	public static class RuntimeServices {
		public static string op_Addition(object a, object b){
			return Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture);
		}
	}
}
