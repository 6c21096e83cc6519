/*
 * Spawns a starting barrier block and five barrier pairs under barrierParent, then slides the
 * parent left each frame while moveObjects is set, speeding up once per interval. Whenever
 * something other than the start block collides with this object, the leftmost barrier is moved
 * past the rightmost. This turns the five objects into an endless stream.
 */
using UnityEngine;

public class randomBarriors : MonoBehaviour {
    public float space = 5;
    public GameObject spawnObject;
    public GameObject spawnPoint;
    public bool moveObjects;

    /// <summary>
    /// The barriers are ordered left to right, and index 0 is the next one to be recycled.
    /// </summary>
    GameObject[] arrBars = new GameObject[5];

    float heightRange = 2;
    float barrierMoveAmount = 5.0F;
	public float barrierSpeed = 0.25F;
	
	float speedInterval = 1;
	float speedIncrease = 0.02f;
	
	float lastSpeedUpdate = 0;
	
	public GameObject barrierParent;
	
	const int START_BUFFER = 5;
	
	public GameObject startBarriers;
	public GameObject startBarriersInstanPoint;
    
    public void Start(){


        //Start barriers
		GameObject newStartObject = Instantiate(startBarriers, startBarriersInstanPoint.transform.position, Quaternion.identity) as GameObject;
		newStartObject.transform.parent = barrierParent.transform;
		
        //Other Pairs of barriers
        for (int i = 0; i < 5; i++)
        {
		    
            // With a space of 5 the x offsets are 0, 5, 10, 15 and 20. Because the offset is added
            // to the spawn point, y ends up as spawnY plus a random value in [spawnY, spawnY+2].
            Vector3 space3 = new Vector3( i*space, getRanHeight(spawnPoint.transform.position.y), 0);

            GameObject newObject = Instantiate(spawnObject, spawnPoint.transform.position + space3, Quaternion.identity) as GameObject;
			newObject.transform.parent = barrierParent.transform;
            arrBars[i] = newObject;
        }
    }

    private float getRanHeight(float startingPoint)
    {
        return Random.Range(startingPoint, startingPoint + heightRange);
    }

    // Update is called once per frame
    void Update()
    {
        if(moveObjects){
            Vector3 moveLeft = new Vector3(barrierMoveAmount, 0, 0);

			// Lerping toward a point 5 units left by deltaTime*speed moves the parent 5*speed
			// units per second, e.g. 1.25 at 0.25.
			barrierParent.transform.position = Vector3.Lerp (barrierParent.transform.position, barrierParent.transform.position-moveLeft, Time.deltaTime*barrierSpeed);
	        // Once per second the speed grows by 0.02, so after 10 seconds it is 0.45. The
	        // distance increment is set to the speed plus 3.
	        if(Time.time-lastSpeedUpdate>speedInterval){
				barrierSpeed  += speedIncrease;
				Camera.main.GetComponent<distance>().setDisInc(barrierSpeed+3);//Update distance increament to match speed.
				lastSpeedUpdate = Time.time;
			}
        }
    }
    public void setMoveObjects(bool move){
        moveObjects = move;
        Debug.Log("move");
    }

    void putFirstAtBack(){

        //putting first gameObj at back of array
        int topArrayValue = arrBars.Length-1;

        // The recycled barrier lands one space beyond the current last one, with its height built
        // the same way as in Start.
        arrBars[0].transform.position = new Vector3(arrBars[topArrayValue].transform.position.x+space, 
                                                        spawnPoint.transform.position.y+getRanHeight(spawnPoint.transform.position.y),
                                                        arrBars[0].transform.position.z);



        // These steps rotate the array left by one so that it stays ordered left to right.
        GameObject tmp = arrBars[0].gameObject;
        for (int i = 0; i < topArrayValue; i++)
        {
            arrBars[i] = arrBars[i+1];   
        }
        arrBars[topArrayValue] = tmp;


    }
    
    public void reset(){
		// Only the speed is restored; the positions and lastSpeedUpdate are left unchanged.
		barrierSpeed = .25f;
    }
	void OnCollisionEnter(Collision collision){
		
		if(collision.transform.tag!="startBarrier"){
			putFirstAtBack();
			
		}

	}

}
