/*
 * Carries one web request's outcome: raw response text, transport result, server status code,
 * caller-supplied data and a flag for whether the request itself succeeded.
 */
using UnityEngine;

namespace ETModel
{
public class WebResult
{

	public string Resp; //正常返回时，完整的返回
	public EM_HttpResult Result; //网络请求是否正常返回
	public string Status; //业务返回代码(服务器的返回)

	public object Args; // 用于保存自建参数的
	//下载文件的话 404 500 可以认为是正常返回，但是业务返回错误，
	//资源文件也返回正常;WebStatusIsSuccess网络请求成功，但不一定请求的资源存在
	public bool WebStatusIsSuccess = false;
	public WebResult()
	{
	}
	public override string ToString()
	{
		return string.Format("Resp: {0}, Result: {1}, Status: {2}",Resp,Result , Status);
	}
}
}
