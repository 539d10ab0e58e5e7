// Stand-in for Unity's Animator: parameters and a plain state machine that the scene fills in.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Empty in this stub, unlike Unity's AnimatorStateInfo, which carries the state's hash,
    /// normalized time and length. The behaviours here always receive default and layer 0.
    /// </summary>
    public struct AnimatorStateInfo { }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    public class AnimationClip : Object { }

    public class Animation : Behaviour { }

    public class ScriptableObject : Object { }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        class EstadoAnimado
        {
            public string nombre, parametro;
            public float duracion;
            public StateMachineBehaviour[] comportamientos;
        }

        HashSet<string> disparadores = new HashSet<string>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly List<EstadoAnimado> estados = new List<EstadoAnimado>();
        EstadoAnimado actual;
        float entrada;

        public string estado => actual?.nombre;

        public void SetTrigger(string n) => disparadores.Add(n);
        public void ResetTrigger(string n) => disparadores.Remove(n);
        public void SetBool(string n, bool v) => bools[n] = v;
        public void SetFloat(string n, float v) => floats[n] = v;

        /// <summary>
        /// Always returns one clip named after the current state, or an empty name before the first
        /// frame. Unity instead returns the clips playing on that layer, with their weights.
        /// </summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int capa) =>
            new[] { new AnimatorClipInfo { clip = new AnimationClip { name = actual?.nombre ?? "" } } };

        // For the scene: the first state is the resting one. A state is entered when its trigger or
        // bool is set, and goes back to the first after its length, or when its bool turns false.
        public Animator Estado(string nombre, string parametro = null, float duracion = 0, params StateMachineBehaviour[] comportamientos)
        {
            estados.Add(new EstadoAnimado { nombre = nombre, parametro = parametro, duracion = duracion, comportamientos = comportamientos });
            return this;
        }

        internal override Component Clonar()
        {
            var a = (Animator)base.Clonar();
            a.disparadores = new HashSet<string>(disparadores);
            a.bools = new Dictionary<string, bool>(bools);
            a.floats = new Dictionary<string, float>(floats);
            a.actual = null;
            return a;
        }

        internal override void Cuadro()
        {
            if (!enabled || estados.Count == 0) return;
            if (actual == null) Entrar(estados[0]);
            EstadoAnimado siguiente = estados.FirstOrDefault(e => e != actual && e.parametro != null
                && (disparadores.Contains(e.parametro) || bools.GetValueOrDefault(e.parametro)));
            if (siguiente == null && actual != estados[0]
                && ((actual.duracion > 0 && Time.time - entrada >= actual.duracion - 1e-4f)
                    || (bools.TryGetValue(actual.parametro, out bool b) && !b)))
                siguiente = estados[0];
            if (siguiente != null)
            {
                foreach (StateMachineBehaviour c in actual.comportamientos) c.OnStateExit(this, default, 0);
                if (siguiente.parametro != null) disparadores.Remove(siguiente.parametro);
                Entrar(siguiente);
            }
            foreach (StateMachineBehaviour c in actual.comportamientos) c.OnStateUpdate(this, default, 0);
        }

        void Entrar(EstadoAnimado e)
        {
            actual = e;
            entrada = Time.time;
            foreach (StateMachineBehaviour c in e.comportamientos) c.OnStateEnter(this, default, 0);
        }
    }
}
