/*
 * Logs average frame time and frames per second by counting Update calls until the accumulated
 * frame time reaches an interval.
 */
using UnityEngine;
using System.Collections;

public class Test : MonoBehaviour {
    public static WaitForEndOfFrame _endOfFrame = new WaitForEndOfFrame();
    public static WaitForSeconds getWaitForSeconds(float f)
    {
        return new WaitForSeconds(f);
    }
    void Start ()
    {

	}
    IEnumerator OnEndOfFrame()
    {
        yield return null;
        while (true)
        {
            yield return _endOfFrame;
        }
    }

    int count = 0;
    float deltaTime = 0f;
    float show = 1;
    void Update()
    {
        count++;
        deltaTime += Time.deltaTime;
        // With show at 1, 60 updates totalling 1.0s log 16.7ms and 60 fps, then both counters
        // restart.
        if (deltaTime >= show)
        {
            float fps = count / deltaTime; //每秒执行完整Update的次数
            float time = deltaTime * 1000f / count;
            deltaTime = 0;
            count = 0;
            Debug.LogFormat("当前每帧渲染间隔{0}ms,{1}帧每秒", time, fps);
        }
    }
}
