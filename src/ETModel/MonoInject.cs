using System;
using System.Reflection;
using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// Binds a UIBaseRefer to this view: every public field of the refer without [NotInjectField] is
    /// filled from the object of the same name under this view (the GameObject, or its component of
    /// the field's type). Unity's messages are passed on to the refer.
    /// </summary>
    public class MonoInject : MonoBehaviour
    {
        public UIReferConfig config;

        public UIBaseRefer refer { get; set; }

        public void Bind(UIBaseRefer refer)
        {
            this.refer = refer;
            refer.gameObject = gameObject;
            refer.rectTrans = transform as RectTransform;
            refer.config = config;
            Transform[] children = GetComponentsInChildren<Transform>(true);
            foreach (FieldInfo field in refer.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.IsDefined(typeof(NotInjectFieldAttribute), true))
                {
                    continue;
                }
                Transform found = Array.Find(children, t => t.name == field.Name);
                if (found == null)
                {
                    continue;
                }
                if (field.FieldType == typeof(GameObject))
                {
                    field.SetValue(refer, found.gameObject);
                }
                else if (typeof(UnityEngine.Component).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(refer, found.GetComponent(field.FieldType));
                }
            }
            refer.Awake();
        }

        void Update()
        {
            refer?.OnUpdate(Time.deltaTime);
        }

        void FixedUpdate()
        {
            refer?.OnFixedUpdate(Time.fixedDeltaTime);
        }

        void OnDestroy()
        {
            refer?.OnDestroy();
        }
    }
}
