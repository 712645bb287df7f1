/*
 * Moves a clickable target sprite across the cells of a GrigliaDiGioco and passes taps on it to
 * the grid. Start records the current position in posFi, and Update lerps toward posFi with a
 * speed that grows every frame and drops back to its start value whenever a new cell is chosen. A
 * new cell is chosen when muoviPerForza is set, by chance when the grid's points change, or after
 * a hit in bonus mode; griglia.primo decides whether the choice is restricted by tag. The tag
 * drives the visuals: "DiminuisciBersaglio" fades the sprite out, while "Hittato" outside bonus
 * mode shrinks and fades it, disables its collider and stops it moving.
 */
using UnityEngine;

public class Target : MonoBehaviour {

    /// <summary>
    /// Child indexes are drawn from 0 to 80, so the grid needs at least 81 children.
    /// </summary>
    public GrigliaDiGioco griglia;
    /// <summary>
    /// Chance out of 100 of moving after each change in points. A value of 30 means 30 of the 100
    /// possible Random.Range(0,100) results trigger a move.
    /// </summary>
    public int percentualeCheSiSpostiOgniMossa;

    public AudioClip shot1;
    public AudioClip shot2;
    public AudioClip shot3;

    /// <summary>
    /// In bonus mode a hit places a random bonus sprite and relocates the target instead of
    /// retiring it.
    /// </summary>
    public bool modBonus;
    /// <summary>
    /// One-shot request to relocate, cleared in the same Update.
    /// </summary>
    public bool muoviPerForza;

    /// <summary>
    /// Destination of the lerp; it keeps the target's own z so depth never changes.
    /// </summary>
    private Vector3 posFi;
    public float velocitaLerp;
    /// <summary>
    /// Starting lerp speed, restored every time a new destination is picked.
    /// </summary>
    private float velocitaCopia;
    /// <summary>
    /// Speed gained per second.
    /// </summary>
    public float aumentoVel;
    public float velDimCol = 4;
    public Vector3 scalaFin;
    private Color colorFin;

    /// <summary>
    /// Last seen point count. Starting at -1 lets the first positive score trigger the move roll.
    /// </summary>
    private long tempPunti = -1;

	// Use this for initialization
	void Start () {
        // The dark theme forces full alpha while keeping the sprite's RGB.
        if(PlayerPrefs.GetString("TemaAttivato") == "Scuro"){
           GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1); 
        }
        posFi = transform.position;
        velocitaCopia = velocitaLerp;
	}
	
	// Update is called once per frame
	void Update () {
        if(tag == "DiminuisciBersaglio")
        {
            // Each frame alpha moves a fraction deltaTime*velDimCol toward 0. With velDimCol at 4
            // and 60 fps, that is about 6.7% of the remaining alpha per frame.
            GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, new Color(GetComponent<SpriteRenderer>().color.r,
                    GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0), Time.deltaTime*velDimCol);
        }
        //oppure se il tag e Hittato
        if (tag == "Hittato" && modBonus == false)
        {
            // The collider is disabled so later raycasts pass through the retired target.
            GetComponent<Collider>().enabled = false;
            transform.localScale = Vector3.Lerp(transform.localScale, scalaFin, Time.deltaTime * 8);
            GetComponent<SpriteRenderer>().color = Color.Lerp(GetComponent<SpriteRenderer>().color, new Color(GetComponent<SpriteRenderer>().color.r,
                GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0), Time.deltaTime*8);
        }
        else
        {
            //non fare nulla qui
        }

        if(muoviPerForza == true){
          // Random.Range with ints excludes the upper bound, giving indexes 0 to 80.
          int random = Random.Range(0, 81);
           bool trovato = false;
           int flag = 0;
            if(griglia.primo == false){
              // Redraws until a "Default" child is found. Each miss increments flag and the loop
              // stops when flag passes 73, so at most 74 cells are tested. If all miss, posFi is
              // left as it was. A found cell is re-tagged "NonFarciComparireBonus".
              do{
                if(griglia.gameObject.transform.GetChild(random).tag == "Default"){
                griglia.gameObject.transform.GetChild(random).gameObject.GetComponent<SpriteRenderer>().sprite = griglia.spriteBase;
                griglia.gameObject.transform.GetChild(random).gameObject.tag = "NonFarciComparireBonus";
                posFi = new Vector3(griglia.gameObject.transform.GetChild(random).transform.position.x, griglia.gameObject.transform.GetChild(random).transform.position.y, transform.position.z);
                trovato = true;
                       velocitaLerp = velocitaCopia;
                }
               else{
                random = Random.Range(0, 81);
                flag++;
               } 
              }while(trovato == false && flag <= 73);  
             }
              else{
              // When primo is true, any child is taken without checking or changing its tag.
              int random1 = Random.Range(0, 81);
              griglia.gameObject.transform.GetChild(random1).gameObject.GetComponent<SpriteRenderer>().sprite = griglia.spriteBase;
                posFi = new Vector3(griglia.gameObject.transform.GetChild(random1).transform.position.x, griglia.gameObject.transform.GetChild(random1).transform.position.y, transform.position.z);
                trovato = true;
                       velocitaLerp = velocitaCopia;
              }
            muoviPerForza = false;
        }
        // Movement stops once the target is "Hittato", unless it is in bonus mode.
        if(tag != "Hittato" || modBonus == true)
        {
            // The lerp fraction is deltaTime*velocitaLerp. At speed 5 and a 0.02 s frame, the
            // target covers 10% of the remaining distance.
            transform.position = Vector3.Lerp(transform.position, posFi, Time.deltaTime * velocitaLerp);
        }

        // Speed keeps rising every frame until a relocation resets it.
        velocitaLerp += Time.deltaTime * aumentoVel;

        // Rolls once per change in a positive score. tempPunti is updated even when no move
        // happens, so the same score never rolls twice.
        if(tempPunti != griglia.punti && griglia.punti > 0){
            int random = Random.Range(0,100);
             if(random < (percentualeCheSiSpostiOgniMossa)){
              if(griglia.collidersBase == false){
                int random1 = Random.Range(0, 81);
                bool trovato = false;
                int flag = 0;
                if(griglia.primo == false){
                   do{  
                    // This branch accepts "Default" or "Possibile" cells and leaves their tag
                    // unchanged. The primo branch below takes any cell and re-tags it.
                    if(griglia.gameObject.transform.GetChild(random1).tag == "Default" || griglia.gameObject.transform.GetChild(random1).tag == "Possibile"){ 
                    griglia.gameObject.transform.GetChild(random1).gameObject.GetComponent<SpriteRenderer>().sprite = griglia.spriteBase;
                    posFi = new Vector3(griglia.gameObject.transform.GetChild(random1).transform.position.x, griglia.gameObject.transform.GetChild(random1).transform.position.y, transform.position.z);
                    trovato = true;
                      velocitaLerp = velocitaCopia;
                    }
                    else{
                    random1 = Random.Range(0, 81);
                    flag++;
                    }
                   }while(trovato == false && flag <= 73);  
                  }
                 else{
                   int random2 = Random.Range(0, 81);
                    griglia.gameObject.transform.GetChild(random2).gameObject.GetComponent<SpriteRenderer>().sprite = griglia.spriteBase;
                    griglia.gameObject.transform.GetChild(random2).gameObject.tag = "NonFarciComparireBonus";
                    posFi = new Vector3(griglia.gameObject.transform.GetChild(random2).transform.position.x, griglia.gameObject.transform.GetChild(random2).transform.position.y, transform.position.z);
                    trovato = true;
                      velocitaLerp = velocitaCopia;
                 }
                }
            }
             tempPunti = griglia.punti;
        }

        if(Input.GetMouseButtonDown(0)){
            if(tag != "Hittato" || modBonus == true){
                Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                     if (Physics.Raycast(mouseRay, out hit)){  
                            if(hit.collider.gameObject == gameObject){
                               // The target's own collider is turned off only for the PrendiInput
                               // call and then turned back on.
                               GetComponent<Collider>().enabled = false;
                                griglia.PrendiInput();
                                GetComponent<Collider>().enabled = true;
                               // Effects run only when the grid's points differ from tempPunti
                               // after the call. Random.Range(1,4) picks one of the three shot
                               // clips.
                               if(tempPunti != griglia.punti){
                                    int randomSound = Random.Range(1, 4);
                                   if(randomSound == 1){
                                    GetComponent<AudioSource>().clip = shot1;
                                   }
                                   if(randomSound == 2){
                                    GetComponent<AudioSource>().clip = shot2;
                                   }
                                   if(randomSound == 3){
                                    GetComponent<AudioSource>().clip = shot3;
                                   }
                                   griglia.PrendiInput();
                                   if(modBonus == true){                 
                                       // Looks up the scene object named by griglia.x + griglia.y.
                                       // Random.Range(1,8) gives 1 to 7, choosing one of seven
                                       // bonus sprites before AttivaEffetto runs. Results 2 and 6
                                       // also call griglia.Hittato.
                                       GameObject g = GameObject.Find(griglia.x + griglia.y);
                                       int random3 = Random.Range(1, 8);
                                       if(random3 == 1){
                                           g.GetComponent<SpriteRenderer>().sprite = griglia.spriteMolti;
                                       }
                                       if(random3 == 2){
                                           g.GetComponent<SpriteRenderer>().sprite = griglia.spriteCarro;
                                       }
                                       if(random3 == 3){
                                           g.GetComponent<SpriteRenderer>().sprite = griglia.spriteRiga;
                                       }
                                       if(random3 == 4){
                                           g.GetComponent<SpriteRenderer>().sprite = griglia.spriteCol;
                                       }
                                       if(random3 == 5){
                                           g.GetComponent<SpriteRenderer>().sprite = griglia.spriteTutto;
                                       }
                                       if(random3 == 6){
                                           g.GetComponent<SpriteRenderer>().sprite = griglia.spriteNuke;
                                       }                                      
                                       if(random3 == 7){
                                           g.GetComponent<SpriteRenderer>().sprite = griglia.spriteQuattro;
                                       }
                                       griglia.AttivaEffetto(g, true);
                                       if(random3 == 2 || random3 == 6){
                                           griglia.Hittato();
                                       }
                                   }
                                   GetComponent<AudioSource>().Play();
                                   // Without modBonus, this tag starts the shrink and fade and
                                   // halts movement from the next frame.
                                   tag = "Hittato";
                                   if(modBonus == true){
                                   // In bonus mode the target moves on at once, using the same
                                   // bounded search, which here accepts "Default" or "Possibile"
                                   // cells and re-tags the chosen one.
                                   int random1 = Random.Range(0, 81);
                                    bool trovato = false;
                                    int flag = 0;
                                    if(griglia.primo == false){
                                    do{
                                    if(griglia.gameObject.transform.GetChild(random1).tag == "Default" || griglia.gameObject.transform.GetChild(random1).tag == "Possibile"){
                                    griglia.gameObject.transform.GetChild(random1).gameObject.GetComponent<SpriteRenderer>().sprite = griglia.spriteBase;
                                    griglia.gameObject.transform.GetChild(random1).gameObject.tag = "NonFarciComparireBonus";
                                    posFi = new Vector3(griglia.gameObject.transform.GetChild(random1).transform.position.x, griglia.gameObject.transform.GetChild(random1).transform.position.y, transform.position.z);
                                    trovato = true;
                                       velocitaLerp = velocitaCopia;
                                    }
                                    else{
                                    random1 = Random.Range(0, 81);
                                    flag++;
                                    }
                                    }while(trovato == false && flag <= 73);  
                                  }
                                 else{
                                  int random2 = Random.Range(0, 81);
                                    griglia.gameObject.transform.GetChild(random2).gameObject.GetComponent<SpriteRenderer>().sprite = griglia.spriteBase;
                                    posFi = new Vector3(griglia.gameObject.transform.GetChild(random2).transform.position.x, griglia.gameObject.transform.GetChild(random2).transform.position.y, transform.position.z);
                                    trovato = true;
                                       velocitaLerp = velocitaCopia;
                                 }
                                 }
                               }
                            }
                     }
            }
        }
    }
}
