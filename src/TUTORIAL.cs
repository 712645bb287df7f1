/*
 * Runs a step-by-step tutorial as a chain of boolean phase flags that Update checks in order every
 * frame. Start sets fase1, and each transition clears the current flag before setting the next
 * one. Most phases wait until the TextMesh on testo shows their own prompt with its alpha above a
 * threshold. They then wait for a click, or for a condition read from the GrigliaDiGioco on
 * griglia, and write the next prompt into DissolvenzaTesto.tempTesto. Phases also switch the
 * grid's accettaInput on and off, re-sprite or re-tag chosen cells, and at the end restart the
 * intro lerps before loading the menu scene.
 */
using UnityEngine;

public class TUTORIAL : MonoBehaviour {

    /// <summary>
    /// Holds the GrigliaDiGioco component; its children are the cells that the phases search,
    /// re-tag and re-sprite.
    /// </summary>
    public GameObject griglia;
    /// <summary>
    /// Its TextMesh text and colour alpha gate the phases, and its DissolvenzaTesto receives each
    /// next prompt through tempTesto.
    /// </summary>
    public GameObject testo;
    public GameObject casellaCentrale;
    public GameObject bordoSotto;


    /// <summary>
    /// One flag per tutorial step. A flag set by an earlier block can be examined by a later block
    /// in the same frame, so each phase also checks that its own prompt is already on the TextMesh.
    /// </summary>
    public bool fase1;
    public bool fase2;
    public bool fase2emmezzo;
    public bool fase3;
    public bool fase4;
    public bool fase5;
    public bool fase6;
    public bool fase7;
    public bool fase8;
    public bool fase9;
    public bool fase9emmezzo;
    public bool fase10;
    public bool fase11;
    public bool fase12;
    public bool fase13;
    public bool fase14;
    public bool fase15;
    public bool fase16;
    public bool fase17;
    /// <summary>
    /// Set once a row-bonus sprite has been placed in phase 6, so the cell search runs only once.
    /// </summary>
    private bool fatto;
    /// <summary>
    /// Keeps phase 8 from assigning the 2X sprite to casellaCentrale more than once.
    /// </summary>
    private bool apparsa2x;
    /// <summary>
    /// Becomes true when the 2X cell is tapped in phase 10, so a multiplier of 1 only ends the
    /// phase after the bonus was activated.
    /// </summary>
    private bool attivato2x;
    public GameObject molti1;
    public GameObject molti2;
    /// <summary>
    /// Cells that phase 11 tags to leave a single open cell, col5, among nine.
    /// </summary>
    public GameObject col1;
    public GameObject col2;
    public GameObject col3;
    public GameObject col4;
    public GameObject col5;
    public GameObject col6;
    public GameObject col7;
    public GameObject col8;
    public GameObject col9;
    /// <summary>
    /// Starts the countdown of timer once phase 10 ends. Phase 11 waits for timer below zero, which
    /// is 2.2 seconds later.
    /// </summary>
    private bool finito;
    private float timer = 2.2f;
    /// <summary>
    /// Seconds that phase 17 waits before loading the menu scene.
    /// </summary>
    public float timerLivello = 1;

	// Use this for initialization
	void Start () {
        fase1 = true;
	}
	
	// Update is called once per frame
	void Update () {
	    // timer only runs after finito is set, so the phase 11 delay counts from the end of phase
	    // 10.
	    if(finito == true){
            timer -= Time.deltaTime;
     }
        if(fase1 == true){
        // The grid takes no taps while the first prompt is on screen. This is reapplied every
        // frame during phase 1.
        griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
        if(Input.GetMouseButtonDown(0)){
            Color alpha2 = testo.GetComponent<TextMesh>().color;
            // A click only counts once the text is nearly opaque, so a tap during a fade-in is
            // ignored.
            if(alpha2.a >= 0.97f){
            fase1 = false;
            fase2 = true;
            testo.GetComponent<DissolvenzaTesto>().tempTesto = "questa è la griglia di gioco \n tocca una casella per attivarla";
            }
        }
    }
    if(fase2 == true){     
       Color alpha = testo.GetComponent<TextMesh>().color;     
       // The grid is enabled and opened for input only after the new prompt is up. The text
       // comparison keeps the old prompt, while it fades, from satisfying the alpha test.
       if(alpha.a >= 0.97f && testo.GetComponent<TextMesh>().text == "questa è la griglia di gioco \n tocca una casella per attivarla"){
            griglia.GetComponent<GrigliaDiGioco>().enabled = true;
            griglia.GetComponent<GrigliaDiGioco>().accettaInput = true;
            }
            // One point (punti at least 1) ends the phase and locks the grid again.
            if(griglia.GetComponent<GrigliaDiGioco>().punti >= 1){
             griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
             fase2 = false;
             fase2emmezzo = true;
             testo.GetComponent<DissolvenzaTesto>().tempTesto = "dopo aver attivato una casella \n puoi attivarne solo una grigia";
            }       
    }
    // The text check sits in the outer condition, so nothing in this phase runs until the new
    // prompt has replaced the old one.
    if(fase2emmezzo == true &&  testo.GetComponent<TextMesh>().text == "dopo aver attivato una casella \n puoi attivarne solo una grigia"){
      Color alpha = testo.GetComponent<TextMesh>().color; 
      if(alpha.a >= 0.98f){
        if(Input.GetMouseButtonDown(0)){
          fase3 = true;
          fase2emmezzo = false;
          testo.GetComponent<DissolvenzaTesto>().tempTesto = "quando attivi una casella \n guadagni un punto";    
        }
      }   
    }
    if(fase3 == true){
        Color alpha = testo.GetComponent<TextMesh>().color; 
        if(alpha.a >= 0.97f && testo.GetComponent<TextMesh>().text == "quando attivi una casella \n guadagni un punto"){
            if(Input.GetMouseButtonDown(0)){
             // The grid is locked before the 10-point goal is shown. Phase 4 reopens it once its
             // prompt reaches 0.77 alpha.
             griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
            testo.GetComponent<DissolvenzaTesto>().tempTesto = "prova a conquistare almeno \n 10 punti !";
            fase3 = false;
            fase4 = true;
            }
        }
    }
    if(fase4 == true){
        Color alpha = testo.GetComponent<TextMesh>().color; 
        // The lower 0.77 threshold opens input while the prompt is still fading in.
        if(alpha.a >= 0.77f && testo.GetComponent<TextMesh>().text == "prova a conquistare almeno \n 10 punti !"){
            griglia.GetComponent<GrigliaDiGioco>().accettaInput = true;
        }
            // Reaching 10 points, for example going from 9 to 10, locks the grid and moves on.
            if(griglia.GetComponent<GrigliaDiGioco>().punti >= 10){
                fase4 = false;
                fase5 = true;           
                griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                testo.GetComponent<DissolvenzaTesto>().tempTesto = "ottimo, ricorda che più la griglia \n è libera, più potrai fare punti";
            }
    }
    
    if(fase5 == true){
        Color alpha = testo.GetComponent<TextMesh>().color;
        if(alpha.a >= 0.97f  && testo.GetComponent<TextMesh>().text == "ottimo, ricorda che più la griglia \n è libera, più potrai fare punti"){
            if(Input.GetMouseButtonDown(0)){
                fase5 = false;
                fase6 = true;
                testo.GetComponent<DissolvenzaTesto>().tempTesto = "per farlo puoi usare dei bonus, \n prova con quello!";
            }
        }
    }
             
            
            if(fase6 == true){
              Color alpha = testo.GetComponent<TextMesh>().color;
              // At only 0.3 alpha the bonus sprite is placed early. For each "Possibile" child,
              // the code looks for a "Preso" child whose name has the same first character. The
              // first such "Possibile" cell gets the row sprite, and fatto stops both loops.
              if(alpha.a >= 0.3f && testo.GetComponent<TextMesh>().text == "per farlo puoi usare dei bonus, \n prova con quello!"){
                if(fatto == false){
                    foreach(Transform child in griglia.transform){
                        if(child.tag == "Possibile"){
                            string parte = child.name.Substring(0,1);
                            foreach(Transform child3 in griglia.transform){
                            if(child3.name.Substring(0,1) == parte && child3.tag == "Preso"){
                                child.GetComponent<SpriteRenderer>().sprite = griglia.GetComponent<GrigliaDiGioco>().spriteRiga;
                                fatto = true;
                                break;
                            }     
                            }
                        }
                        // Leaves the outer loop too, so exactly one cell at most receives the
                        // sprite.
                        if(fatto == true){
                            break;
                        }
                    }
                }
            }
              Color alpha2 = testo.GetComponent<TextMesh>().color;
              if(alpha2.a >= 0.95f && testo.GetComponent<TextMesh>().text == "per farlo puoi usare dei bonus, \n prova con quello!"){
                 if(Input.GetMouseButtonDown(0)){
                // Only a raycast hit on an object showing the row-bonus sprite advances the phase.
                // PrendiInput is called directly here because accettaInput is still false from
                // phase 4.
                Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                     if (Physics.Raycast(mouseRay, out hit)){  
                          if(hit.collider.gameObject.GetComponent<SpriteRenderer>() != null){
                             if(hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite == griglia.GetComponent<GrigliaDiGioco>().spriteRiga){            
                                    griglia.GetComponent<GrigliaDiGioco>().PrendiInput();
                                     fase6 = false;
                                     fase7 = true;
                                    testo.GetComponent<DissolvenzaTesto>().tempTesto = "quel bonus cancella l'intera riga, \n e tu avrai la griglia più libera";
                             }
                          }            
                     }   
                 }              
               }
            }

    
    if(fase7 == true){
        Color alpha2 = testo.GetComponent<TextMesh>().color;
        if(alpha2.a >= 0.95f && testo.GetComponent<TextMesh>().text == "quel bonus cancella l'intera riga, \n e tu avrai la griglia più libera"){
         if(Input.GetMouseButtonDown(0)){
             fase7 = false;
             fase8 = true;
             // The grid is reset before the 2X bonus is introduced.
             griglia.GetComponent<GrigliaDiGioco>().Resetta();
             testo.GetComponent<DissolvenzaTesto>().tempTesto = "quello è il bonus 2X";
         }
        }
    }
    if(fase8 == true){
        Color alpha = testo.GetComponent<TextMesh>().color;
        // At 0.75 alpha the central cell gets the multiplier sprite, once only because of
        // apparsa2x.
        if(alpha.a >= 0.75f  && testo.GetComponent<TextMesh>().text == "quello è il bonus 2X" && apparsa2x == false){
                    casellaCentrale.GetComponent<SpriteRenderer>().sprite = griglia.GetComponent<GrigliaDiGioco>().spriteMolti;
                    apparsa2x = true;
            }    
        
            Color alpha2 = testo.GetComponent<TextMesh>().color;
        if(alpha2.a >= 0.95f  && testo.GetComponent<TextMesh>().text == "quello è il bonus 2X"){
            if(Input.GetMouseButtonDown(0)){
                 fase8 = false;
                 fase9 = true;
                 testo.GetComponent<DissolvenzaTesto>().tempTesto = "attivandolo, per qualche secondo \n tutti i punti che ottieni";
            }
        }
    }
    if(fase9 == true){
        // These assignments run on every frame while phase 9 is active. They stop the camera
        // colour lerp, enable ColoreComeSfondoCamera on bordoSotto and set the grid's four
        // possibilita values.
        Camera.main.GetComponent<LerpInizialeColoreCamera>().enabled = false;
        bordoSotto.GetComponent<ColoreComeSfondoCamera>().enabled = true;
        griglia.GetComponent<GrigliaDiGioco>().possibilitaRiga = 20;
        griglia.GetComponent<GrigliaDiGioco>().possibilitaColonna = 20;
        griglia.GetComponent<GrigliaDiGioco>().possibilitaTutto = 15;
        griglia.GetComponent<GrigliaDiGioco>().possibilitaNuke = 15;
        Color alpha = testo.GetComponent<TextMesh>().color;
        if(alpha.a >= 0.75f  && testo.GetComponent<TextMesh>().text == "attivandolo, per qualche secondo \n tutti i punti che ottieni"){
            if(Input.GetMouseButtonDown(0)){
               testo.GetComponent<DissolvenzaTesto>().tempTesto = "verrano moltiplicati per il valore \n del moltiplicatore";
               fase9 = false;
               fase9emmezzo = true;
            }
    }
}
    if(fase9emmezzo == true){
      
            // The click is tested before the alpha and text, so only a click made while the prompt
            // is at 0.8 alpha or more advances.
            if(Input.GetMouseButtonDown(0)){
                             Color alpha = testo.GetComponent<TextMesh>().color;
            if(alpha.a >= 0.8f && testo.GetComponent<TextMesh>().text == "verrano moltiplicati per il valore \n del moltiplicatore"){

               testo.GetComponent<DissolvenzaTesto>().tempTesto = "hai 10 secondi prima che \n il moltiplicatore torni 1, prova!";
               fase9emmezzo = false;
               fase10 = true;
            }
            }
        }
   
    if(fase10 == true){

      if(Input.GetMouseButtonDown(0)){        
      Color alpha = testo.GetComponent<TextMesh>().color;
            if(alpha.a >= 0.8f && testo.GetComponent<TextMesh>().text == "hai 10 secondi prima che \n il moltiplicatore torni 1, prova!"){
                Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                     if (Physics.Raycast(mouseRay, out hit)){  
                          if(hit.collider.gameObject.GetComponent<SpriteRenderer>() != null){
                             // A hit on the 2X sprite calls PrendiInput and then reopens grid
                             // input, so the player can score while the multiplier runs.
                             if(hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite == griglia.GetComponent<GrigliaDiGioco>().spriteMolti){            
                                    griglia.GetComponent<GrigliaDiGioco>().PrendiInput();
                                    griglia.GetComponent<GrigliaDiGioco>().accettaInput = true;
                                    attivato2x = true;
                             }
                          }            
                     } 
            }
      }
           // Ends once the multiplier is back to 1 after the tap. finito then starts the
           // 2.2-second wait and input is locked.
           if(griglia.GetComponent<GrigliaDiGioco>().moltiplicatore == 1 && attivato2x == true){
            fase10 = false;
            fase11 = true;
            finito = true;
            griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
            }

        }
        
       // The text check still expects the phase 10 prompt, because no new prompt is written
       // between phase 10 and this point.
       if(fase11 == true && timer < 0){
           Color alpha = testo.GetComponent<TextMesh>().color;
            if(alpha.a >= 0.8f && testo.GetComponent<TextMesh>().text == "hai 10 secondi prima che \n il moltiplicatore torni 1, prova!"){

              testo.GetComponent<DissolvenzaTesto>().tempTesto = "ora prova a riempire \n quella riga";
              fase11 = false;
              fase12 = true;
              // After the reset, eight col cells become "Preso" and col5 becomes "Possibile".
              // Every other "Possibile" child is set to "Default", so col5 is the only "Possibile"
              // cell left among the grid's children.
              griglia.GetComponent<GrigliaDiGioco>().Resetta();
              col1.tag = "Preso";
              col9.tag = "Preso";
              col8.tag = "Preso";
              col7.tag = "Preso";
              col6.tag = "Preso";
              col4.tag = "Preso";
              col3.tag = "Preso";
              col2.tag = "Preso";
              col5.tag = "Possibile";
              foreach(Transform child in griglia.transform){
                if(child.tag == "Possibile" && child.gameObject != col5){
                    child.tag = "Default";
                }
              }  

             // Target also reads primo to decide whether it restricts its random cell choice by
             // tag.
             griglia.GetComponent<GrigliaDiGioco>().primo = false;
            }
            
       }
       
      if(fase12 == true){
           if(Input.GetMouseButtonDown(0)){
            Color alpha = testo.GetComponent<TextMesh>().color;
            if(alpha.a >= 0.98f && testo.GetComponent<TextMesh>().text == "ora prova a riempire \n quella riga"){
            Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                     if (Physics.Raycast(mouseRay, out hit)){  
                          if(hit.collider.gameObject.GetComponent<SpriteRenderer>() != null){
                             // Only a hit on a "Possibile"-tagged object advances. After the phase
                             // 11 set-up, col5 is the one such cell under the grid.
                             if(hit.collider.gameObject.tag == "Possibile"){
                                    griglia.GetComponent<GrigliaDiGioco>().PrendiInput();
                                    griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;
                                     fase12 = false;
                                     fase13 = true;
                                     testo.GetComponent<DissolvenzaTesto>().tempTesto = "se riempi una riga oppure \n una colonna,";
                             }
                          }            
                     }   
            }
      }
      }
      // Phases 13 to 15 are purely text steps: a click while the prompt is at the given alpha
      // writes the next prompt.
      if(fase13 == true){
        if(Input.GetMouseButtonDown(0)){
                          Color alpha = testo.GetComponent<TextMesh>().color;
            if(alpha.a >= 0.7f && testo.GetComponent<TextMesh>().text == "se riempi una riga oppure \n una colonna,"){
            fase13 = false;
            fase14 = true;
            testo.GetComponent<DissolvenzaTesto>().tempTesto = "essa si cancellerà !";
            }
        }
      }
      
      if(fase14 == true){
      if(Input.GetMouseButtonDown(0)){
              Color alpha = testo.GetComponent<TextMesh>().color;
            if(alpha.a >= 0.9f && testo.GetComponent<TextMesh>().text == "essa si cancellerà !"){
        testo.GetComponent<DissolvenzaTesto>().tempTesto = "il tutorial è finito, \n il resto lo scoprirai solo..";
        fase14 = false;
        fase15 = true;
        }
      }
     }
     
     if(fase15 == true){
         if(Input.GetMouseButtonDown(0)){
              Color alpha = testo.GetComponent<TextMesh>().color;
            if(alpha.a >= 0.8f && testo.GetComponent<TextMesh>().text == "il tutorial è finito, \n il resto lo scoprirai solo.."){        
        fase15 = false;
        fase16 = true;
        testo.GetComponent<DissolvenzaTesto>().tempTesto = "GIOCANDO!";
        }
       }
     }
     
     if(fase16 == true){
        if(Input.GetMouseButtonDown(0)){
            Color alpha = testo.GetComponent<TextMesh>().color;
            if(alpha.a >= 0.9f && testo.GetComponent<TextMesh>().text == "GIOCANDO!"){
        // Enables GestisciLerp on this object and turns off the grid's background colour change.
        // It then calls Scambia on every LerpIniziale found after clearing its evita flag.
        GetComponent<GestisciLerp>().enabled = true;
        griglia.GetComponent<GrigliaDiGioco>().abilitaColorSfondo = false;
        griglia.GetComponent<GrigliaDiGioco>().velocitaColorSfondo = 10;
        // FindObjectsOfType only returns active objects, so inactive objects with LerpIniziale are
        // not switched.
        GameObject[] elementi = FindObjectsOfType<GameObject>();
        for(int i = 0; i < elementi.Length; i++){
            if(elementi[i].GetComponent<LerpIniziale>() != null){
                elementi[i].GetComponent<LerpIniziale>().evita = false;
                elementi[i].GetComponent<LerpIniziale>().Scambia();
            }
        }
        
        // Swaps the camera lerp's start and end colours through a copy, then re-enables it at
        // speed 0.2 so the colour runs back the other way.
        Color copia = Camera.main.GetComponent<LerpInizialeColoreCamera>().coloreIniziale;
        Camera.main.GetComponent<LerpInizialeColoreCamera>().enabled = true;
        Camera.main.GetComponent<LerpInizialeColoreCamera>().coloreIniziale = Camera.main.GetComponent<LerpInizialeColoreCamera>().coloreFinale;
        Camera.main.GetComponent<LerpInizialeColoreCamera>().coloreFinale  = copia;
         Camera.main.GetComponent<LerpInizialeColoreCamera>().velocitas = 0.2f;
        fase16 = false;
        fase17 = true;
     
        }
     }
     }
     
     if(fase17 == true){
         // Counts down from timerLivello, one second by default, before leaving the tutorial.
         timerLivello -= Time.deltaTime;
  if(timerLivello < 0){
    // Stores AppenaAvviato as 1 in PlayerPrefs, then loads the scene named MenuIniziale.
    PlayerPrefs.SetInt("AppenaAvviato", 1);
    Application.LoadLevel("MenuIniziale");
  } 

     }
    
}
}
