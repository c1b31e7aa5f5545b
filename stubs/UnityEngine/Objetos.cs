// Stand-in for the Unity engine (UnityEngine): objects, components and the hierarchy, with the
// members the game's scripts call. The lifecycle itself (Awake, Start, Update...) lives in Motor.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string nombre = "";
        internal bool destruido;

        public virtual string name { get => nombre; set => nombre = value; }

        // Como en Unity, un objeto destruido es igual a null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = a is null || a.destruido, bNulo = b is null || b.destruido;
            return aNulo || bNulo ? aNulo && bNulo : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
                Motor.Destruir(obj, Time.time + t);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null)
                go.transform.raiz.gameObject.noDestruir = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Motor.objetos.Where(g => g.activeInHierarchy).SelectMany(g => g.componentes.OfType<T>()).Where(c => !c.destruido).ToArray();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject go = original as GameObject ?? (original as Component).gameObject;
            GameObject copia = Clonar(go, null);
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            Motor.Activar(copia);
            return copia as T ?? (T)(Object)copia.GetComponent(original.GetType());
        }

        static GameObject Clonar(GameObject go, Transform padre)
        {
            var copia = new GameObject(padre == null ? go.name + "(Clone)" : go.name, go.activeSelf);
            copia.transform.position = go.transform.position;
            copia.transform.rotation = go.transform.rotation;
            copia.transform.localScale = go.transform.localScale;
            copia.transform.SetParent(padre);
            foreach (Component c in go.componentes.Skip(1))
            {
                var nuevo = (Component)c.MemberwiseClone();
                nuevo.gameObject = copia;
                (nuevo as Behaviour)?.ReiniciarCiclo();
                copia.componentes.Add(nuevo);
            }
            foreach (Transform hijo in go.transform)
                Clonar(hijo.gameObject, copia.transform);
            return copia;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool noDestruir;
        internal bool activo;
        internal int escena;

        public Transform transform { get; }

        public GameObject gameObject => this;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool activo)
        {
            this.name = name;
            this.activo = activo;
            transform = new RectTransform { gameObject = this };
            componentes.Add(transform);
            Motor.Registrar(this);
        }

        public bool activeSelf => activo;

        public bool activeInHierarchy => activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activo == value)
                return;
            bool antes = activeInHierarchy;
            activo = value;
            if (antes != activeInHierarchy)
                Motor.CambioDeActividad(this, activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            componentes.Add(c);
            if (c is Behaviour b && activeInHierarchy)
                Motor.Despertar(b);
            return c;
        }

        public Component GetComponent(Type tipo) => componentes.FirstOrDefault(c => !c.destruido && tipo.IsInstanceOfType(c));

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            object propio = GetComponent(typeof(T));
            if (propio != null)
                return (T)propio;
            foreach (Transform hijo in transform)
            {
                T encontrado = hijo.gameObject.GetComponentInChildren<T>();
                if (encontrado != null)
                    return encontrado;
            }
            return default;
        }

        public static GameObject Find(string name) => Motor.objetos.FirstOrDefault(g => !g.destruido && g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> hijos = new List<Transform>();
        Transform padre;

        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent => padre;

        internal Transform raiz => padre == null ? this : padre.raiz;

        public int childCount => hijos.Count;

        public void SetParent(Transform nuevoPadre)
        {
            padre?.hijos.Remove(this);
            padre = nuevoPadre;
            padre?.hijos.Add(this);
        }

        public Transform GetChild(int index) => hijos[index];

        public Transform Find(string n) => hijos.FirstOrDefault(h => h.gameObject.name == n);

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        public IEnumerator GetEnumerator() => hijos.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        bool habilitado = true;
        internal bool despierto, iniciado;

        public bool enabled
        {
            get => habilitado;
            set
            {
                if (habilitado == value)
                    return;
                habilitado = value;
                if (despierto && gameObject.activeInHierarchy)
                    Motor.Llamar(this, value ? "OnEnable" : "OnDisable");
            }
        }

        internal void ReiniciarCiclo()
        {
            despierto = false;
            iniciado = false;
            destruido = false;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Motor.IniciarCorrutina(this, routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object[] argumentos = value == null ? new object[0] : new[] { value };
            var metodo = Motor.BuscarMetodo(GetType(), methodName);
            if (metodo == null || metodo.GetParameters().Length != argumentos.Length)
            {
                Debug.LogError("Failed to call function " + methodName + " of class " + GetType().Name + "\nCalling function " + methodName + " with " + argumentos.Length + " parameter but the function requires " + (metodo?.GetParameters().Length ?? 0) + ".");
                return null;
            }
            return Motor.IniciarCorrutina(this, (IEnumerator)metodo.Invoke(this, argumentos), methodName);
        }

        public void StopCoroutine(string methodName) => Motor.corrutinas.RemoveAll(c => c.dueño == this && c.nombre == methodName);

        public void Invoke(string methodName, float time) => Motor.invocaciones.Add((this, methodName, Time.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
    }
}
