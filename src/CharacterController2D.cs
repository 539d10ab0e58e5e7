using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Moves a 2D character for MonkMovement, HeroMovement and PlayerMovement: walks, faces the way it
/// moves by mirroring its X scale, jumps only from the ground and raises OnLandEvent on landing.
/// </summary>
public class CharacterController2D : MonoBehaviour
{
    public float fuerza_salto = 400f;
    // Fraction of the walking speed kept while crouching.
    public float velocidad_agachado = 0.4f;
    // Point under the feet where the ground is looked for, on the layers of capa_suelo.
    public Transform comprobar_suelo;
    public LayerMask capa_suelo = -1;
    public bool en_suelo;

    public UnityEvent OnLandEvent = new UnityEvent();

    private Rigidbody2D cuerpo;
    private bool mira_derecha = true;

    void Awake()
    {
        cuerpo = GetComponent<Rigidbody2D>();
    }

    public void Move(float move, bool crouch, bool jump)
    {
        bool estaba_en_suelo = en_suelo;
        en_suelo = false;
        Vector2 pies = comprobar_suelo != null ? (Vector2)comprobar_suelo.position : (Vector2)transform.position;
        foreach (Collider2D suelo in Physics2D.OverlapAreaAll(pies - new Vector2(0.3f, 0.1f), pies + new Vector2(0.3f, 0.1f), capa_suelo))
        {
            // Ground only counts while not rising, so the steps that leave it are not a landing.
            if (suelo.gameObject != gameObject && !suelo.isTrigger && cuerpo.velocity.y <= 0)
            {
                en_suelo = true;
            }
        }

        bool aterriza = en_suelo && !estaba_en_suelo;
        if (aterriza)
        {
            OnLandEvent.Invoke();
        }

        if (crouch)
        {
            move *= velocidad_agachado;
        }
        cuerpo.velocity = new Vector2(move * 10f, cuerpo.velocity.y);

        if (move > 0 && !mira_derecha || move < 0 && mira_derecha)
        {
            mira_derecha = !mira_derecha;
            Vector3 escala = transform.localScale;
            escala.x *= -1;
            transform.localScale = escala;
        }

        if (en_suelo && jump && !aterriza)
        {
            en_suelo = false;
            cuerpo.AddForce(new Vector2(0f, fuerza_salto));
        }
    }
}
