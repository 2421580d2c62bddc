using UnityEngine;
using System.Collections;
using System.IO;

[AddComponentMenu("Camera-Control/Motion Record")]
[System.Serializable]
public class MotionRecord : MonoBehaviour {
	
	public float	sensitivity 	= 200f;
	public float	keySensitivity	= 20f;
	public bool	invertYAxis	= false;
	private int 	flip; //-1 when not inverting, 1 when inverting
	
	public string 	fileName	= "PathRotation";

	private GUIText guiRecording;
	private GUIText guiPercent;
	private GUIText guiHelp;
	
	private PathFollow pScript;
	private int dir; // -1 = forward, 1= backward
	private float recordSpeed;
	private float originalSpeed;
	
	private bool acceptInput = true;

	public static Vector3[] extraRotation;
	public static float[] zoom;
	
	private Vector3[] extraRotationCopy;
	private float[] zoomCopy;
	
	public static float xRotation;
	public static float yRotation;
	public static float zRotation;
	public static float cameraZoom;
	public static float originalZoom;
	
	public static bool recording;
	private bool canEdit;
	private bool editMode;
	private float originalRecordSpeed;
	private bool done;
	private bool extraRotationExists;
	private bool extraZoomExists;
	
	public virtual void Start () {
		flip = -1;
		if(invertYAxis)
			flip = 1;
			
		Screen.lockCursor = true;
		pScript = (PathFollow)GetComponent(typeof(PathFollow));
		
		guiRecording = GameObject.Find("MotionRecordGUI")?.guiText;
		guiPercent = GameObject.Find("MotionGUI-Percent")?.guiText;
		guiHelp = GameObject.Find("MotionGUI-Help")?.guiText;
		
		if(!guiRecording)
			print("There needs to be a GUIText object called MotionRecordGUI!");

		if(!guiPercent)
			print("There needs to be a GUIText object called MotionGUI-Percent!");

		if(!guiHelp)
			print("There needs to be a GUIText object called MotionGUI-Help!");
								
		guiRecording.enabled = true;
		guiPercent.enabled = true;
		guiHelp.enabled = false;
		
		dir = -1;
		if(pScript.direction == Direction.Backward)
			dir = 1;
			
		recordSpeed = 1;
		originalSpeed = pScript.moveSpeed;
		
		xRotation = 0;
		yRotation = 0;
		zRotation = 0;
		
		recording = true;
		
		pScript.easeIn = false;
		pScript.easeOut = false;

		if(pScript.extraRotation || pScript.extraZoom) {
			canEdit = true;
			
			if(pScript.extraRotation) {
				extraRotationExists = true;
				// The copies let edits be made per point; their size follows pointcount, so the
				// static arrays must hold at least that many entries.
				extraRotationCopy = new Vector3[pScript.pointcount];
				for(int i = 0; i < pScript.pointcount; i ++)
					extraRotationCopy[i] = extraRotation[i];
			}
			
			if(pScript.extraZoom) {
				extraZoomExists = true;
				zoomCopy = new float[pScript.pointcount];
				for(int i = 0; i < pScript.pointcount; i ++)
					zoomCopy[i] = zoom[i];
			}
		}
		
		// The blinking label only runs when rotation or zoom still has free manual control.
		if(!extraRotationExists || !extraZoomExists)
			StartCoroutine(Blink());
	}
	
	public virtual void Update () {
		if(recording) {
			// When already editing, the current point is committed before moving; otherwise the
			// speed is saved so "e" can restore it.
			if(Input.GetKeyDown("up") && canEdit) { 
				if(editMode)
					LeaveEditMode();
				else
					originalRecordSpeed = recordSpeed;
				
				// Steps one point along the path's own direction; CheckPoints in EditMode is
				// called after this change.
				pScript.count += pScript.dir; 
				
				EditMode(); 
			}
			
			if(Input.GetKeyDown("down") && canEdit) { 
				if(editMode)
					LeaveEditMode();
				else
					originalRecordSpeed = recordSpeed;
					
				pScript.count -= pScript.dir; 
				
				EditMode(); 
			}
			
			if(Input.GetKeyDown("e") && canEdit) 
			{
				if(!editMode)
				{
					originalRecordSpeed = recordSpeed;
					EditMode();
				}
				else
				{
					// Leaving edit mode with "e" restores the speed from before editing, since
					// EditMode set it to zero.
					recordSpeed = originalRecordSpeed;
					pScript.moveSpeed = originalSpeed*recordSpeed;
					LeaveEditMode();
				}
			}
			
			if(Input.GetKey("-")||Input.GetKey("left")) {
				if(acceptInput)
					StartCoroutine(ChangeSpeed(-0.1f)); 
			}
			
			if(Input.GetKey("=")||Input.GetKey("right")) {
				if(acceptInput) {
					if(editMode)
						LeaveEditMode();

					StartCoroutine(ChangeSpeed(0.1f)); 
				}
			}
			
			//reset recording speed
			if(Input.GetKeyDown("1")) 
			{
				if(editMode)
					LeaveEditMode();

				recordSpeed = 1;
				pScript.moveSpeed = originalSpeed; 
			}
			
			if(Input.GetKeyDown("2")) 
			{
				if(editMode)
					LeaveEditMode();
				
				recordSpeed = 10;
				pScript.moveSpeed = originalSpeed*10;
			}
			
			if(Input.GetKeyDown("0")) {
				recordSpeed = pScript.moveSpeed = 0;
			}
			
			//reset rotation and field of view
			if(Input.GetKeyDown("space")) {
				xRotation = 0;
				yRotation = 0;
				zRotation = 0;
				cameraZoom = originalZoom;
			}
			
			if(Input.GetKeyDown("h") || Input.GetKeyDown("help")) {
				guiHelp.enabled = !guiHelp.enabled;
			}
			
			if(Input.GetKeyDown("q"))
			{
				if(editMode)
					LeaveEditMode();
				
				EndRecording();
			}
			
			// Shift scales sensitivity by 0.1 on press and by 10 on release; both are read in every
			// mode, so they always fire as a pair.
			if(Input.GetKeyDown("left shift") || Input.GetKeyDown("right shift")) {
				keySensitivity *= 0.1f;
			}
			
			if(Input.GetKeyUp("left shift") || Input.GetKeyUp("right shift")) {
				keySensitivity *= 10f;
			}
			
			//we only want to be able to control rotation and zoom if we are using either the normal camera rotation or the extra rotation and zoom is being edited.
			if((pScript.extraRotation && editMode) || !pScript.extraRotation) {
				// z axis rotation
				if(Input.GetKey(".")||Input.GetKey("x")) {
					zRotation -= keySensitivity*Time.deltaTime;
				}
					
				if(Input.GetKey(",")||Input.GetKey("z")) {
					zRotation += keySensitivity*Time.deltaTime;
				}
				
				// y axis rotation
				if(Input.GetKey("a")) {
					yRotation -= keySensitivity*Time.deltaTime;
				}
					
				if(Input.GetKey("d")) {
					yRotation += keySensitivity*Time.deltaTime;
				}
				
				// x axis rotation
				if(Input.GetKey("w")) {
					xRotation += keySensitivity*Time.deltaTime*flip;
				}
					
				if(Input.GetKey("s")) {
					xRotation -= keySensitivity*Time.deltaTime*flip;
				}
				
				//mouse input translated to rotation						
				yRotation += Input.GetAxis("Mouse X") * sensitivity * Time.deltaTime;
				xRotation += Input.GetAxis("Mouse Y") * sensitivity * Time.deltaTime * flip;
			}
								
				
			if((pScript.extraZoom && editMode) || !pScript.extraZoom) {							
				//zoom
				if(Input.GetKey("]")) {
					cameraZoom -= keySensitivity*Time.deltaTime;
				}
				if(Input.GetKey("[")) {
					cameraZoom += keySensitivity*Time.deltaTime;
				}							
				
				// The field of view is kept between 1 and 179 degrees.
				cameraZoom = Mathf.Clamp(cameraZoom, 1, 179);
				camera.fieldOfView = cameraZoom;
			}
			
			//enable helpful info for motion recording
			string percentDone;
			// With dir 1 (backward) count runs down, so progress counts from the end; with 10
			// points and count 7 it shows 3/10.
			if(dir == 1)
				percentDone = (pScript.pointcount-pScript.count).ToString()+"/"+pScript.pointcount.ToString();
			else
				percentDone = (pScript.count+1).ToString()+"/"+pScript.pointcount.ToString();
				
			guiPercent.text = "%: " + percentDone + " \tSpeed: "+ recordSpeed;
			
			if(pScript.extraZoom)
				guiPercent.text += " \tFOV: " + pScript.pathZoom[pScript.count];
			else
				guiPercent.text += " \tFOV: " + cameraZoom;
				
			if(pScript.extraRotation) {
				float x = pScript.pathRotation[pScript.count].x;
				float y = pScript.pathRotation[pScript.count].y;
				float z = pScript.pathRotation[pScript.count].z;
				
				guiPercent.text += "\nX: " + x.ToString("f1")+"  \tY: "+y.ToString("f1")+"  \tZ: " +z.ToString("f1");
			}
			else {
				guiPercent.text += "\nX: " + xRotation.ToString("f1")+"  \tY: "+yRotation.ToString("f1")+"  \tZ: " +zRotation.ToString("f1");
			}
		}
	}
	
	public virtual void EditMode() {
		guiRecording.text = "Edit";
		
		editMode = true;
		
		pScript.CheckPoints();

		// Stops the path and resets the segment parameter so the camera sits exactly on the edited
		// point.
		recordSpeed = pScript.moveSpeed = pScript.t = 0;
		
		//if extra rotation exists, we need to set xRotation, yRotation, zRotation to the extra rotation values
		if(extraRotationExists) {
			// Path rotation is switched off while editing so the free
			// xRotation/yRotation/zRotation values drive the camera; LeaveEditMode switches it
			// back on.
			pScript.extraRotation = false;
			// Seeds the editable values from the copy, so editing starts from the point's stored
			// rotation.
			xRotation = extraRotationCopy[pScript.count].x;
			yRotation = extraRotationCopy[pScript.count].y;
			zRotation = extraRotationCopy[pScript.count].z;
		}
		
		//if extra zoom exists, we need to set cameraZoom to the extra zoom values
		if(extraZoomExists) {
			pScript.extraZoom = false;
			cameraZoom = zoomCopy[pScript.count];
		}

		pScript.ComputePoints();
	}
	
	public virtual void LeaveEditMode() {
		guiRecording.text = string.Empty;
		
		editMode = false;
		int point = pScript.count;

		//if extra rotation exists, we need to apply the xRotation, yRotation and zRotation values to the extra rotation
		if(extraRotationExists) {
			// Writes the edited rotation into the static array, the working copy and the live path
			// at once, so EndRecording's copy-back and the running path agree.
			extraRotation[point] = extraRotationCopy[point] = pScript.pathRotation[point] = new Vector3(xRotation, yRotation, zRotation);
			
			//we want to make sure we update the 'bezier' rotation so there isn't a jerk in rotation.
			if(pScript.direction == Direction.Forward)
				pScript.pathBezierRotation[point] = Vector3.Lerp(pScript.pathRotation[point], pScript.pathRotation[(point+1) != pScript.pointcount ? point+1 : 0], 0.5f);
			else
				pScript.pathBezierRotation[point] = Vector3.Lerp(pScript.pathRotation[point], pScript.pathRotation[(point-1) != -1 ? point-1 : pScript.pointcount-1], 0.5f);
			
			pScript.extraRotation = true;
			
			//we need to reset these variables since we don't want to change the camera itself
			xRotation = 0;
			yRotation = 0;
			zRotation = 0;
		}
		
		//if extra zoom exists, we need to apply the cameraZoom to the extra zoom.
		if(extraZoomExists) {
			// Same three-way write as rotation, then the camera zoom returns to originalZoom so
			// the per-point zoom is not applied on top of itself.
			zoom[point] = zoomCopy[point] = pScript.pathZoom[point] = cameraZoom;
			pScript.extraZoom = true;
			cameraZoom = originalZoom;
		}
		
		pScript.ComputePoints(); //this is to make sure we update the extra zoom and extra rotation views
	}
	
	public virtual IEnumerator ChangeSpeed(float change) {
		acceptInput = false;
		
		// Clamps to 0..10 and rounds to one decimal so repeated 0.1 steps don't drift; 0.3 + 0.1
		// gives 0.4, not 0.39999.
		recordSpeed = Mathf.Round(Mathf.Clamp(recordSpeed+change, 0, 10)*10) / 10;
		pScript.moveSpeed = originalSpeed*recordSpeed;
		
		// The 0.1 second wait together with acceptInput limits a held key to about ten speed steps
		// a second.
		yield return new WaitForSeconds(0.1f);
		
		acceptInput = true;
	}
	
	public virtual IEnumerator Blink()
	{
		string info = "\nRotation/Zoom";
		if(extraRotationExists)
			info = "\nZoom";
		// When both exist this coroutine is never started, so the later assignment here just picks
		// which channel is still free.
		if(extraZoomExists)
			info = "\nRotation";
		//Recording text, blinks while recording
		while(recording)
		{
			guiRecording.text = ":\tRecording" + info;
			
			yield return new WaitForSeconds(0.5f);
			
			guiRecording.text = "\tRecording" + info;
			
			yield return new WaitForSeconds(0.5f);
		}
		
		if(done)
			guiRecording.text = "Saved";
		else
			guiRecording.text = string.Empty;
	}
	
	public virtual void EndRecording() {
		recording = false;
		
		// Any failure while copying or writing is printed, and the label is left empty instead of
		// reading "Saved".
		try {
			//set up the real extra rotations if we changed them and want to save them.
			if(extraRotationExists) {
				// Copies the edited per-point values back into the static arrays before they are
				// written out.
				for(int i = 0; i < pScript.pointcount; i ++)
					extraRotation[i] = extraRotationCopy[i];
			}
			
			//set up the real zoom values if we changed them and want to save them.
			if(extraZoomExists) {
				for(int i = 0; i < pScript.pointcount; i ++)
					zoom[i] = zoomCopy[i];
			}
			
			// Closed on leaving the try block, also when writing fails.
			using StreamWriter sw = new StreamWriter(fileName+".txt");

			
			// Rotation is written as space-separated x y z triples on one line, then a separator
			// line, then one zoom value per point.
			for(int i = 0; i < extraRotation.Length; i ++)
			{
				if(i > 0)
					sw.Write(" ");
				
				sw.Write(extraRotation[i].x + " " + extraRotation[i].y + " " + extraRotation[i].z);
			}
			
			sw.WriteLine("\n-----------Rotation data above, zoom data below-----------");
			
			// The zoom loop uses the rotation array's length, so both arrays must have the same
			// size.
			for(int i = 0; i < extraRotation.Length; i ++)
			{

				if(i > 0)
					sw.Write(" ");
				
				sw.Write(zoom[i]);
			}
			
			sw.Close();
			done = true;
			
		} catch(System.Exception e) {
			print(e.Message);
		}

		guiRecording.text = done ? "Saved" : string.Empty;
	}
}
