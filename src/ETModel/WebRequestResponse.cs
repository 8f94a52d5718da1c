/*
 * Carries a web request's outcome as a success flag, an HTTP status code and error text, plus an
 * extended code and error that the constructor sets to zero and empty. ToString shows only the
 * first three fields. The update system forwards each per-frame update to
 * UnityWebRequestAsync.Update, which polls the request.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace ETModel
{
	//http标准中的错误与返回
	public struct WebRequestResponse
	{
		public bool success;  //是否成功
		public long code;     //错误标准码
		public string error;  //错误信息
		public string extendError;                              //扩展的错误信息
		public long extendCode;                                 //扩展的错误码

		public WebRequestResponse(bool success, long code, string error = "")
		{
			this.success = success;
			this.code = code;
			this.error = error;
			this.extendCode = 0;
			this.extendError = "";
		}

		public override string ToString()
		{
			return $"{nameof(success)}: {success}, {nameof(code)}: {code}, {nameof(error)}: {error}";
		}
	}
}

namespace ETModel
{
    [ObjectSystem]
    public class UnityWebRequestUpdateSystem : UpdateSystem<UnityWebRequestAsync>
    {
        public override void Update(UnityWebRequestAsync self)
        {
	        self.Update();
        }
    }
}
