/*
 * Moves and turns the object in small random sine pulses around the position and angles it had at
 * Start, like a swaying hand. Position and rotation run the same scheme on separate timers. Each
 * pulse lasts a random time between mincykltime and maxcykltime, uses a new random direction
 * vector, and rises from zero to MnoznikPos or MnoznikRot and back. Every few pulses, a large one
 * is scaled by MnoznikDuzegoCyklu. The world position and Euler angles are overwritten each frame,
 * so any other motion of this object is lost.
 */
using UnityEngine;

public class HandShakev2 : MonoBehaviour
{
    [Range(0, 10)]
    public int IloscCykliDuzychPos;
    int CykleDoDuzegoPos;
    [Range(0, 10)]
    public float WychylenieMinPos, WychylenieMaxPos;
    float WychyleniePos;
    public float MnoznikPos;
    public float MnoznikDuzegoCykluPos;
    [Range(0, 10)]
    public int IloscCykliDuzychRot;
    int CykleDoDuzegoRot;
    [Range(0, 10)]
    public float WychylenieMinRot, WychylenieMaxRot;
    float WychylenieRot;
    public float MnoznikRot;
    public float MnoznikDuzegoCykluRot;
    private float timepos, czascyklupos;
    private float timerot, czascyklurot;
    public float mincykltime = 0.3f, maxcykltime = 0.7f;
    private int IloscCykli = 20;
    float wychyleniepos, wychylenierot;
    private float mnozniksinusapos, mnozniksinusarot;
    Direction positiondirectionpos, positiondirectionrot;
    int licznikcyklimalychpos, licznikcyklimalychrot;
    Vector3 temppos, temprot;
    Vector3 przesunieciepos,przesuniecierot;

    void Start()
    {
        // The bases are captured once, and the offsets are always added to them rather than to the
        // current pose, so the offsets never accumulate.
        temppos = transform.position;
        temprot = transform.eulerAngles;
        // With IloscCykli set to 20, a count of 4 makes every 5th pulse large. A count of 0 makes
        // no pulse large.
        CykleDoDuzegoPos = IloscCykliDuzychPos > 0 ? IloscCykli / IloscCykliDuzychPos : int.MaxValue;
        // This is integer division: a count of 3 gives 20/3 = 6, so every 6th rotation pulse is
        // large.
        CykleDoDuzegoRot = IloscCykliDuzychRot > 0 ? IloscCykli / IloscCykliDuzychRot : int.MaxValue;
        positiondirectionpos = (Direction)Random.Range(0, 6);
        positiondirectionrot = (Direction)Random.Range(0, 6);
        czascyklupos = Random.Range(mincykltime, maxcykltime);
        czascyklurot = Random.Range(mincykltime, maxcykltime);
        przesunieciepos = new Vector3(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        przesuniecierot = new Vector3(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
    }
    void Update()
    {
        Position();
        Rotation();
    }
    void Position()
    {
        timepos += Time.deltaTime;
        if (timepos >= czascyklupos)
        {
            timepos = 0f;
            czascyklupos = Random.Range(mincykltime, maxcykltime);
            // A span of PI/czas makes sin(t*PI/czas) cover half a period within one pulse.
            mnozniksinusapos = Mathf.PI / czascyklupos; //jedno pelna kolko dla sin
            licznikcyklimalychpos++;
            positiondirectionpos = (Direction)Random.Range(0, 6);
            // Later pulse directions span -1 to 1 on each axis, unlike the 0 to 1 vector picked in
            // Start.
            przesunieciepos = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f));
        }
        // Until the first pulse ends, mnozniksinusapos is still 0, so the opening pulse gives no
        // offset. Example: a 0.5 s pulse gives a factor of about 6.28; at 0.25 s the sine is 1,
        // giving the full MnoznikPos.
        wychyleniepos = Mathf.Sin(timepos * mnozniksinusapos) *  MnoznikPos;
        // The check is skipped while the counter is 0. With CykleDoDuzegoPos at int.MaxValue, the
        // counter cannot realistically reach a multiple, so no pulse is large.
        if (licznikcyklimalychpos > 0 && licznikcyklimalychpos % CykleDoDuzegoPos == 0)
        {
           transform.position = new Vector3(temppos.x + wychyleniepos * przesunieciepos.x * MnoznikDuzegoCykluPos, temppos.y + wychyleniepos * przesunieciepos.y * MnoznikDuzegoCykluPos, temppos.z + wychyleniepos * przesunieciepos.z * MnoznikDuzegoCykluPos);
        }
        else
        {
            transform.position = new Vector3(temppos.x + wychyleniepos*przesunieciepos.x, temppos.y + wychyleniepos*przesunieciepos.y, temppos.z + wychyleniepos*przesunieciepos.z);
        }
    }
    void Rotation()
    {
        timerot += Time.deltaTime;
        if (timerot >= czascyklurot)
        {
            timerot = 0f;
            czascyklurot = Random.Range(mincykltime, maxcykltime);
            mnozniksinusarot = Mathf.PI / czascyklurot; //jedno pelna kolko dla sin
            licznikcyklimalychrot++;
            positiondirectionrot = (Direction)Random.Range(0, 6);
            // Rotation directions stay within 0 to 1 on each axis, so every axis turns the same
            // way as the sign of MnoznikRot.
            przesuniecierot = new Vector3(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        }
        wychylenierot = Mathf.Sin(timerot * mnozniksinusarot) * MnoznikRot;
        if (licznikcyklimalychrot > 0 && licznikcyklimalychrot % CykleDoDuzegoRot == 0)
        {
            // Euler angles are rebuilt from temprot each frame, so the rotation returns to the
            // start angles as each pulse ends.
            transform.eulerAngles = new Vector3(temprot.x + wychylenierot * przesuniecierot.x * MnoznikDuzegoCykluRot,
                                                      temprot.y + wychylenierot * przesuniecierot.y * MnoznikDuzegoCykluRot,
                                                      temprot.z + wychylenierot * przesuniecierot.z * MnoznikDuzegoCykluRot);
        }
        else
        {
            transform.eulerAngles = new Vector3(temprot.x + wychylenierot*przesuniecierot.x,
                                                      temprot.y + wychylenierot*przesuniecierot.y,
                                                      temprot.z + wychylenierot*przesuniecierot.z );
        }
    }
}
