/*
 * Runs a timed tutorial pointer from five countdown timers that Update lowers by the frame time.
 * Timers one to four each fire once: they set casella3's sprite to the grid's spriteCol, switch
 * the phase flags and raise tut8, tut9 or tut10 on GrigliaDiGioco. The phase flags make the
 * pointer ease toward casella1, then casella2, then casella3. Once timer5 runs out, the pointer
 * fades away and Sconfitta is started.
 */
using UnityEngine;

public class GiraIntorno2 : MonoBehaviour {
   /// <summary>
   /// Countdowns in seconds; their starting values set the order of the steps.
   /// </summary>
   public float timer1;
   public float timer2;
   public float timer3;
   public float timer4;
   public float timer5;

   public float velocita;
   public float velRot;

    public bool fase1 ;
    public bool fase2 ;
    public bool fase3 ;
    SpriteRenderer so;
    public GameObject griglia;
    void Start()
    {
        so = GetComponent<SpriteRenderer>();
        // Grid input is turned off as soon as the pointer starts.
        griglia.GetComponent<GrigliaDiGioco>().accettaInput = false;

    }
    public Transform casella1;
    public Transform casella2;
    public Transform casella3;
    void Update () { 
        timer5 -= Time.deltaTime;
        timer1 -= Time.deltaTime;
        timer2 -= Time.deltaTime;
        timer3 -= Time.deltaTime;
        timer4 -= Time.deltaTime;
        // timer5 is never reset, so this runs every frame after it expires.
        if(timer5 < 0)
        {
            griglia.GetComponent<Sconfitta>().parti = true;
            // The fade is an exponential ease: with velocita 2 at 60 fps, t is about 0.033, so
            // alpha closes about 3% of its remaining gap each frame.
            so.color = Color.Lerp(so.color, new Color(so.color.r, so.color.g, so.color.b, 0), Time.deltaTime * velocita);
        }

        if (timer2 < 0)
        {
            casella3.GetComponent<SpriteRenderer>().sprite = griglia.GetComponent<GrigliaDiGioco>().spriteCol;
            // Pushing the timer to 1000 keeps this step from firing again.
            timer2 = 1000 ;
            fase2 = true ;
            fase1 = false;
            griglia.GetComponent<GrigliaDiGioco>().tut8 = true;

        }
        if (timer1 < 0)
        {
            casella3.GetComponent<SpriteRenderer>().sprite = griglia.GetComponent<GrigliaDiGioco>().spriteCol;
            fase1 = true;
            timer1 = 1000;
        }
        if (timer3 < 0)
        {
            casella3.GetComponent<SpriteRenderer>().sprite = griglia.GetComponent<GrigliaDiGioco>().spriteCol;
            fase3 = true;
            timer3 = 1000;
            fase2 = false;
            griglia.GetComponent<GrigliaDiGioco>().tut9 = true;

        }
        if (timer4 < 0)
        {
            casella3.GetComponent<SpriteRenderer>().sprite = griglia.GetComponent<GrigliaDiGioco>().spriteCol;
            timer4 = 1000;
            griglia.GetComponent<GrigliaDiGioco>().tut10 = true;

        }
        if (fase1)
        {
            
           so.color = Color.Lerp( so.color, new Color(so.color.r, so.color.g , so.color.b, 1 ), Time.deltaTime * velocita );
            // The target is offset from the cell by (0.14, -0.5), and z is kept.
            transform.position = Vector3.Lerp(transform.position, new Vector3(0.14f + casella1.transform.position.x, -0.5f + casella1.position.y, transform.position.z), Time.deltaTime * velRot);
          
        }
        if (fase2) {

            casella3.GetComponent<SpriteRenderer>().sprite = griglia.GetComponent<GrigliaDiGioco>().spriteCol;
            transform.position = Vector3.Lerp (transform.position, new Vector3(0.14f + casella2.transform.position.x , -0.5f + casella2.position.y , transform.position.z ), Time.deltaTime * velRot );
        } 
        if( fase3 )
        {
            // fase3 is never cleared, so the pointer stays on casella3.
            transform.position = Vector3.Lerp(transform.position, new Vector3(0.14f + casella3.transform.position.x, -0.5f + casella3.position.y, transform.position.z), Time.deltaTime * velRot);
        }
    }
}
