// Stand-in for part of Unity's UnityEngine: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and the script attributes. Not Unity: only the members that src/ calls, plus what the
// host's part (Host.cs) needs. Messages (Awake, Start, Update, ...) are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Unity's Object tests false when it is missing.
        public static implicit operator bool(Object o)
        {
            // Only a null reference tests false here. Unity's Object also tests false once the
            // object has been destroyed.
            return o != null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelf = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get; }

        public bool active => this.activeSelf;

        public void SetActive(bool value)
        {
            if (this.activeSelf == value)
                return;
            this.activeSelf = value;
            Host.Log(this.name + (value ? " shown" : " hidden"));
            // Hiding an object calls no OnDisable here, while Unity calls it on each enabled
            // script of the object.
            if (value)
                foreach (Behaviour behaviour in this.components.OfType<Behaviour>().ToList())
                    behaviour.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent require in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (this.GetComponent(require.requiredType) == null)
                    this.Attach((Component)Activator.CreateInstance(require.requiredType));
            return (T)this.Attach(new T());
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            this.components.Add(component);
            if (this.activeSelf && component is Behaviour behaviour)
                behaviour.Wake();
            return component;
        }

        public Component GetComponent(Type type)
        {
            return this.components.FirstOrDefault(type.IsInstanceOfType);
        }

        public Component GetComponent(string type)
        {
            return this.components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)this.GetComponent(typeof(T));
        }

        public void SendMessage(string methodName)
        {
            this.SendMessage(methodName, null);
        }

        // Calls the method on every script of the object, enabled or not, as Unity does.
        public void SendMessage(string methodName, object value)
        {
            if (!this.Send(methodName, value))
                Host.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal bool Send(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour script in this.components.OfType<MonoBehaviour>().ToList())
                received |= script.Message(methodName, value);
            return received;
        }

        public static GameObject Find(string name)
        {
            // The whole name must match here. Unity's Find also reads a name with slashes as a
            // path through the hierarchy.
            return Host.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Host.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => this.gameObject.transform;

        public override string name
        {
            get => this.gameObject.name;
            set => this.gameObject.name = value;
        }

        public Component GetComponent(Type type)
        {
            return this.gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return this.gameObject.GetComponent(type);
        }

        public T GetComponent<T>() where T : Component
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool on = true;
        private bool awake;
        internal bool started;

        public bool enabled
        {
            get => this.on;
            set
            {
                if (this.on == value)
                    return;
                this.on = value;
                Host.Log(this.name + " " + this.GetType().Name + (value ? " on" : " off"));
                // Turning a behaviour off calls no OnDisable here, unlike Unity, and each change
                // is written to Host.log.
                if (value && this.awake && this.gameObject.active)
                    this.Message("OnEnable", null);
            }
        }

        // Awake once, then OnEnable, when the behaviour first finds its object active.
        internal void Wake()
        {
            if (!this.awake)
            {
                this.awake = true;
                this.Message("Awake", null);
            }
            if (this.on)
                this.Message("OnEnable", null);
        }

        // Calls a script's method by name, with the value where it takes one; a method that returns
        // an IEnumerator is started as a coroutine. False when there is no such method.
        internal bool Message(string methodName, object value)
        {
            if (!(this is MonoBehaviour script))
                return false;
            MethodInfo method = this.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            if (method == null)
                return false;
            object result;
            try
            {
                result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine)
                script.StartCoroutine(routine);
            return true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Host.Schedule(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.Schedule(this, methodName, time, repeatRate);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            // Nothing is returned here, while Unity's StartCoroutine returns a Coroutine that can
            // be used to stop it.
            Host.StartRoutine(routine);
        }

        public static void print(object message)
        {
            // The message goes to Host.log, not to Unity's console as Debug.Log would send it.
            Host.Log(message?.ToString());
        }
    }

    public class Transform : Component
    {
        private Vector3 euler;

        public Vector3 position { get; set; }

        // Degrees, each from 0 to 360, applied as Unity does: z, then x, then y.
        public Vector3 eulerAngles
        {
            get => this.euler;
            set => this.euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Vector3 forward => this.TransformDirection(Vector3.forward);

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            this.eulerAngles = this.euler + new Vector3(xAngle, yAngle, zAngle);
        }

        public void LookAt(Transform target)
        {
            this.LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            float dx = worldPosition.x - this.position.x, dy = worldPosition.y - this.position.y, dz = worldPosition.z - this.position.z;
            if (dx == 0f && dy == 0f && dz == 0f)
                return;
            this.eulerAngles = new Vector3(Degrees(Math.Atan2(-dy, Math.Sqrt(dx * dx + dz * dz))), Degrees(Math.Atan2(dx, dz)), 0f);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            double x = Radians(this.euler.x), y = Radians(this.euler.y), z = Radians(this.euler.z);
            double x1 = direction.x * Math.Cos(z) - direction.y * Math.Sin(z);
            double y1 = direction.x * Math.Sin(z) + direction.y * Math.Cos(z);
            double y2 = y1 * Math.Cos(x) - direction.z * Math.Sin(x);
            double z2 = y1 * Math.Sin(x) + direction.z * Math.Cos(x);
            return new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(z2 * Math.Cos(y) - x1 * Math.Sin(y)));
        }

        private static float Wrap(float degrees)
        {
            return (degrees % 360f + 360f) % 360f;
        }

        private static float Degrees(double radians)
        {
            return (float)(radians * 180.0 / Math.PI);
        }

        private static double Radians(float degrees)
        {
            return degrees * Math.PI / 180.0;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type requiredType;

        public RequireComponent(Type requiredComponent)
        {
            this.requiredType = requiredComponent;
        }
    }

    public class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The menu name is ignored here. In Unity it places the script in the editor's Add
        /// Component menu.
        /// </summary>
        public AddComponentMenu(string menuName)
        {
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}
