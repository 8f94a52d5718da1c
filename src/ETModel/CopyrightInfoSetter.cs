using UnityEngine;
using UnityEngine.UI;

namespace ETModel
{
    public class CopyrightInfoSetter : MonoBehaviour
    {
        public Text Text_CopyRightInfo;

        private void Start()
        {
            SetInfo();
        }

        public void SetInfo()
        {
            if (Text_CopyRightInfo == null)
            {
                // Falls back to a child named Text_Ver; if no such child exists, the field stays
                // null and the text is left unset.
                Text_CopyRightInfo = transform.Find("Text_Ver")?.GetComponent<Text>();
            }

            var config = HelperConfig.LoadSdkConfig();
            if (config == null)
            {
                return;
            }

            if (Text_CopyRightInfo != null)
            {
                Text_CopyRightInfo.text = config.GetString("copyright_version_hy");
            }
        }
    }
}
