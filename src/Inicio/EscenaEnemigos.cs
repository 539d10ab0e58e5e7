/*
 * Builds the level's enemies and its boss, and the boss of the scene "Jefe", from the Escenas
 * helpers. Enemigo gives every enemy its name, its tag, the capa_enemigos layer and a box one unit
 * wide. Each builder then adds a Rigidbody2D and an AI script, and hands that script one "muerte"
 * object, made a prefab once per call and shared by all of them. Jefe builds the boss body, which
 * Enemigos and JefeIA each finish with their own body settings and boss script. EsqueletoJefe
 * makes the summoned skeleton a prefab for both.
 */
using Pathfinding;
using UnityEngine;

public static partial class Escenas
{
    static GameObject Enemigo(string nombre, string etiqueta, float x, float y, float alto, Transform padre = null)
    {
        GameObject enemigo = Objeto(nombre, x, y, padre);
        enemigo.tag = etiqueta;
        // This is the layer that Nivel's mask for the monk's attacks, 1 << capa_enemigos, selects,
        // so every enemy built here falls inside it.
        enemigo.layer = capa_enemigos;
        Caja(enemigo, 1, alto);
        return enemigo;
    }

    static void Esqueleto(float x, float y, float distancia, GameObject muerte, Transform padre)
    {
        GameObject esqueleto = Enemigo("esqueleto", "Esqueleto", x, y, 2, padre);
        // Kinematic with no gravity, so neither forces nor gravity move it.
        Cuerpo(esqueleto, 0, true);
        EsqueletoIA patrulla = esqueleto.AddComponent<EsqueletoIA>();
        patrulla.animator = esqueleto.AddComponent<Animator>();
        patrulla.distancia = distancia;
        patrulla.horizontal_move = 0.05f;
        patrulla.muerte = muerte;
    }

    static void Ghoul(float x, float y, float area, GameObject muerte, Transform padre)
    {
        GameObject ghoul = Enemigo("ghoul", "Ghoul", x, y, 2, padre);
        Cuerpo(ghoul, 0, true);
        GhoulIA persigue = ghoul.AddComponent<GhoulIA>();
        persigue.areaIA = area;
        persigue.muerte = muerte;
    }

    // The level's enemies between the second and third checkpoints, and the boss in its arena.
    static void Enemigos(GameObject monje)
    {
        GameObject muerte = Motor.Prefab(Objeto("muerte"));

        Esqueleto(0, -6.5f, 3, muerte, null);
        Ghoul(30, -6.5f, 6, muerte, null);

        GameObject fantasma = Enemigo("fantasma", "fantasma", 50, -6.5f, 1);
        Cuerpo(fantasma, 0, true);
        fantasma_IA sube = fantasma.AddComponent<fantasma_IA>();
        sube.animator = fantasma.AddComponent<Animator>();
        sube.distancia = 3;
        sube.vertical_move = 0.05f;
        sube.muerte = muerte;

        GameObject volador = Enemigo("volador", "Enemies", 110, -5, 1);
        // Gravity 0 but not kinematic, unlike the others: forces still move it, and the drag of
        // 1.5 slows it.
        Cuerpo(volador, 0).drag = 1.5f;
        volador.AddComponent<Seeker>();
        EnemiesIA vuela = volador.AddComponent<EnemiesIA>();
        vuela.target = monje.transform;
        vuela.enemyGFX = Objeto("grafico volador", 0, 0, volador.transform).transform;
        EnemiesDeath muere = volador.AddComponent<EnemiesDeath>();
        muere.vidas = 2;
        muere.muerte = muerte;

        GameObject caminante = Enemigo("caminante", "Enemies", 130, -6.5f, 2);
        Cuerpo(caminante, 0, true);
        AIPath camino = caminante.AddComponent<AIPath>();
        camino.target = monje.transform;
        Objeto("grafico caminante", 0, 0, caminante.transform).AddComponent<EnemieGFX>().aiPath = camino;
        muere = caminante.AddComponent<EnemiesDeath>();
        muere.vidas = 2;
        muere.muerte = muerte;

        GameObject jefe = Jefe();
        // Gravity 3, where JefeIA's boss is kinematic: this one falls and rests on the arena
        // floor.
        Cuerpo(jefe, 3);
        Boss_Weapon arma = jefe.AddComponent<Boss_Weapon>();
        // At the height of the monk's body, so a swing meets one of its two colliders.
        arma.atackPoint = Objeto("atackPoint", 1.5f, 0.3f, jefe.transform).transform;
        arma.atackRange = new Vector2(2.5f, 0.8f);
        // A mask with only the bit of the monk's layer; layer 0, for example, gives 1.
        arma.enemyLayer = 1 << monje.layer;
        arma.esqueleto = EsqueletoJefe(muerte);
        // With the Animator built here, idle is the resting state and atack_1 and atack_2 last 1
        // second each. Death has no length, so it stays until its bool is false, or for good if a
        // trigger entered it.
        jefe.GetComponent<Animator>().Estado("idle", null, 0, new Bossatacks()).Estado("atack_1", "atack_1", 1)
            .Estado("atack_2", "atack_2", 1).Estado("Death", "Death");
    }

    // The boss's body, health and final object, as both boss scripts need them.
    static GameObject Jefe()
    {
        GameObject jefe = Enemigo("Jefe", "Boss", 640, -16.1f, 3);
        // The box 3 tall centred at -16.1 ends at -17.6. The circle at -0.75 with radius 0.75 ends
        // there too, so both rest on the arena floor, whose top Nivel puts at -17.6.
        CircleCollider2D pies = jefe.AddComponent<CircleCollider2D>();
        pies.radius = 0.75f;
        pies.offset = new Vector2(0, -0.75f);
        jefe.AddComponent<Animator>();
        jefe.AddComponent<Boss_health>().final = Objeto("final: el monje ha vencido", 650, -10, null, false);
        return jefe;
    }

    // The skeleton that the boss summons, a prefab.
    static GameObject EsqueletoJefe(GameObject muerte)
    {
        GameObject esqueleto = Enemigo("esqueleto del jefe", "Esqueleto_boss", 0, 0, 2);
        Cuerpo(esqueleto, 0, true);
        esqueleto.AddComponent<Animator>();
        esqueleto.AddComponent<Esqueleto_IA_boss>().muerte = muerte;
        return Motor.Prefab(esqueleto);
    }

    // The scene "Jefe": Boss_IA on a boss of its own.
    static void JefeIA(GameObject monje)
    {
        GameObject muerte = Motor.Prefab(Objeto("muerte"));
        GameObject jefe = Jefe();
        Cuerpo(jefe, 0, true);
        Boss_IA ia = jefe.AddComponent<Boss_IA>();
        ia.areaIA = 40;
        ia.animator = jefe.GetComponent<Animator>().Estado("idle").Estado("atack_2", "atack_2", 1);
        ia.vida = jefe.GetComponent<Boss_health>();
        ia.atackPoint = Objeto("atackPoint", 2, 0.5f, jefe.transform).transform;
        ia.atackRange = new Vector2(4.5f, 0.5f);
        ia.playerlayer = 1 << monje.layer;
        ia.esqueleto = EsqueletoJefe(muerte);
    }
}
