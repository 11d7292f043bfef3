/*
 * Handles taps on file icons in a file-browser screen. Most handlers either move their icon to the
 * trash, restore it from the trash, or open it. They check File_Master.trash and the
 * File_Master.files flag at the file's index. Trash mode starts Deletar on the file's usual
 * folder, and a false flag starts Deletar on hellPai to restore the file. Otherwise the content
 * opens in the Visualizador, the music player or a full-screen video. Deletar shows the Certeza
 * confirmation and suspends in Wait until another component sets podeContinuar, then reads
 * manterComoEsta to decide whether the move happens.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.IO;
using System.Linq;

public class File_Images : MonoBehaviour
{
	public File_Master File_Master;
	/// <summary>
	/// Released from outside to end Wait; this class only ever sets it false.
	/// </summary>
	public bool podeContinuar;
	/// <summary>
	/// Listing of persistentDataPath taken once in Start; the video handlers read a fresh listing
	/// at click time instead.
	/// </summary>
	private string[] files;
	/// <summary>
	/// Read by Deletar after the confirmation is answered: true keeps the file where it is, false
	/// carries out the move. This class never writes it.
	/// </summary>
	public bool manterComoEsta;
	public Visualizador Visualizador;
	public GameObject visualizer;
	public GameObject TrumpsWall, icones;
	public UnityEngine.UI.Text visualizerTitle;
	public Certeza Certeza;
	public GameObject certeza, JanelaLoopanic;
	public File_Trash File_trash;
	/// <summary>
	/// Portuguese video file names looked up in persistentDataPath by position: Video1 checks entry
	/// 0, through Video4 checking entry 3.
	/// </summary>
	private string[] videos = { "1P.mp4", "2P.mp4", "3P.mp4", "4P.mp4" };
	private string videoFile;
	public MPlayer_Master MPP;
	public MusicPlayer2 MP;
	public BarraOpenAll Barraopen;
	public GameObject Files;
	
	private void Start()
	{
		files = System.IO.Directory.GetFiles(Application.persistentDataPath); //pega o caminho para todos os tipos de arquivo dentro do diretório
	}


	/// <summary>
	/// Moves one icon between a folder and the trash after confirmation. pai holds the icon, found
	/// by the name oque plus "(Clone)". enunIndex indexes File_Master.files, or MP.musicfile when
	/// music is true. lixo true means the icon sits in the trash and is being restored, which sets
	/// its flag true. lixo false deletes it, setting the flag false and marking HellHouveMudanças.
	/// If manterComoEsta is true during a restore, nothing changes.
	/// </summary>
	IEnumerator Deletar(GameObject pai, string oque, int enunIndex, string titulo = "this", bool lixo = false, bool music = false){
		certeza.SetActive(true);
		Certeza.MostrarAviso(titulo,lixo,false, false, false);
		// Suspends until podeContinuar turns true, so manterComoEsta must already hold the answer
		// when that flag is set.
		yield return StartCoroutine(Wait());
		// Keeping a file during a delete still runs the same File_trash click that the delete
		// branch runs.
		if(manterComoEsta && !lixo){
			File_trash.OnMouseUpAsButton();
		}
		else if(!manterComoEsta){
			// If no child matches, reading gameObject throws and the flags below are left
			// unchanged.
			Destroy(pai.transform.FindChild(oque + "(Clone)").gameObject);
			if(lixo){
				File_Master.LixoSprite(false);
				if(music){
					// Music tracks use the player's own flag array, so index 0 here is a different
					// entry from File_Master.files[0].
					MP.musicfile[enunIndex] = true; MP.ChecarAdicionarMusicas();
				}
				else{
					// Restores mark HouveMudanças, while deletions below mark HellHouveMudanças
					// instead.
					File_Master.files[enunIndex] = true;
					File_Master.HouveMudanças= true;
				}
			}
			else{
				File_Master.LixoSprite(true);
				File_trash.OnMouseUpAsButton();
				File_Master.files[enunIndex] = false;
				File_Master.HellHouveMudanças = true;
			}
		}
	}
	
	/// <summary>
	/// Polls once per frame until podeContinuar is true, then clears it so the next Wait starts
	/// blocked again. Setting podeContinuar before Wait begins has no effect, because the first
	/// line clears it.
	/// </summary>
	public IEnumerator Wait(){
		podeContinuar = false;
		while(!podeContinuar){
			yield return null;
		}
		print ("aue");
		podeContinuar = false;
		StopCoroutine("Wait");
	}
	/// <summary>
	/// Names the image files; the handlers below pass literal indexes rather than these values.
	/// </summary>
	public enum Images{
		Tirinha,News,Report,Testemunhos,zero01,blas,flower
	}
	/// <summary>
	/// Shared shape of the file handlers: trash mode deletes from the file's folder, a false flag
	/// means it sits in the trash and gets restored, and otherwise it opens. The flag index and the
	/// LC.Files_Interno column differ; for example, Tirinha uses flag 2 and text column 0, and News
	/// uses flag 4 and column 1.
	/// </summary>
	public void TirinhaOnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.rootPai, "Tirinha", 2 ,titulo));
			print ("aue Tirinha");
		}
		else if(!File_Master.files[2]) {
			StartCoroutine(Deletar (File_Master.hellPai, "Tirinha", 2, titulo, true));
		}
		else{
			visualizer.SetActive (true);
			// Content is chosen by the current language row and this file's column.
			Visualizador.Mostrar(LC.Files_Interno[(int)LC.ling, 0]);
			visualizerTitle.text = titulo;
		}

	}
	public void NewsOnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.rootPai, "News", 4, titulo));
		}
		else if(!File_Master.files[4]) {
			StartCoroutine(Deletar (File_Master.hellPai, "News", 4, titulo, true));
		}
		else{
			visualizer.SetActive(true);
			Visualizador.Mostrar(LC.Files_Interno[(int)LC.ling, 1]);
			visualizerTitle.text = titulo;
		}
	}
	public void ReportOnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.rootPai, "Report", 5, titulo));
		}
		else if(!File_Master.files[5]) {
			StartCoroutine(Deletar (File_Master.hellPai, "Report", 5, titulo, true));
		}
		else{
			visualizer.SetActive(true);
			Visualizador.Mostrar(LC.Files_Interno[(int)LC.ling, 2]);
			visualizerTitle.text = titulo;
		}
	}
	public void TestemunhosOnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.rootPai, "Testemunhos", 6, titulo));
		}
		else if(!File_Master.files[6]) {
			StartCoroutine(Deletar (File_Master.hellPai, "Testemunhos", 6, titulo, true));
		}		
		else{
			visualizer.SetActive(true);
			Visualizador.Mostrar(LC.Files_Interno[(int)LC.ling, 3]);
			// The title comes from LC.Files column 7 for the current language, not from the titulo
			// argument.
			visualizerTitle.text = LC.Files[(int)LC.ling, 7];
		}
	}
	public void Zero01OnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.rootPai, "001", 7, titulo));
		}
		else if(!File_Master.files[7]) {
			StartCoroutine(Deletar (File_Master.hellPai, "001", 7, titulo, true));
		}
		else{
			visualizer.SetActive(true);
			Visualizador.Mostrar(LC.Files_Interno[(int)LC.ling, 4]);
			visualizerTitle.text = titulo;
		}

	}
	public void blasOnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.rootPai, "blas", 8, titulo));
		}
		else if(!File_Master.files[8]) {
			StartCoroutine(Deletar(File_Master.hellPai, "blas", 8, titulo, true));
		}
		else{
			visualizer.SetActive(true);
			Visualizador.Mostrar(LC.Files_Interno[(int)LC.ling, 5]);
			visualizerTitle.text = titulo;
		}
	}
	public void FlowerOnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			// Flower and Diario live under novaPai rather than rootPai, so deletion looks for the
			// clone there.
			StartCoroutine(Deletar (File_Master.novaPai, "Flower", 12, titulo));
		}
		else if(!File_Master.files[12]) {
			StartCoroutine(Deletar (File_Master.hellPai, "Flower", 12, titulo, true));
		}
		else{
			visualizer.SetActive(true);
			Visualizador.Mostrar(LC.Files_Interno[(int)LC.ling, 6]);
			visualizerTitle.text = titulo;
		}
	}
	public void LooptextOnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			// Looptxt sits under gamePai and is shown with MostrarTexto rather than Mostrar.
			StartCoroutine(Deletar (File_Master.gamePai, "Looptxt", 15, titulo));
		}
		else if(!File_Master.files[15]) {
			StartCoroutine(Deletar (File_Master.hellPai, "Looptxt", 15, titulo, true));
		}
		else{
			visualizer.SetActive(true);
			Visualizador.MostrarTexto(LC.Files_Interno[(int)LC.ling, 7]);
			visualizerTitle.text = titulo;
		}
	}
	/// <summary>
	/// Opens text column 16 with no trash or flag check, so this entry is never deleted or restored
	/// here.
	/// </summary>
	public void Credits(string titulo){
			visualizer.SetActive(true);
			Visualizador.MostrarTexto(LC.Files_Interno[(int)LC.ling, 16]);
			visualizerTitle.text = titulo;
	}
	/// <summary>
	/// Opens text column 15; titulo defaults to empty, which leaves the viewer title blank.
	/// </summary>
	public void HelpTextOnMouseDownAsButton(string titulo = ""){
		visualizer.SetActive(true);
		Visualizador.MostrarTexto(LC.Files_Interno[(int)LC.ling, 15]);
		visualizerTitle.text = titulo;
	}
	public void LoopPasstextOnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			// LoopPasstxt and SpookPanic sit under loopPai.
			StartCoroutine(Deletar (File_Master.loopPai, "LoopPasstxt", 17, titulo));
		}
		else if(!File_Master.files[17]) {
			StartCoroutine(Deletar (File_Master.hellPai, "LoopPasstxt", 17, titulo, true));
		}
		else{
			visualizer.SetActive(true);
			Visualizador.MostrarTexto(LC.Files_Interno[(int)LC.ling, 13]);
			visualizerTitle.text = titulo;
		}
	}
	public void LoopSpookyOnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.loopPai, "SpookPanic", 18, titulo));
		}
		else if(!File_Master.files[18]) {
			StartCoroutine(Deletar (File_Master.hellPai, "SpookPanic", 18, titulo, true));
		}
		else{
			visualizer.SetActive(true);
			Visualizador.MostrarTexto(LC.Files_Interno[(int)LC.ling, 14]);
			visualizerTitle.text = titulo;
		}
	}
	public void DiarioOnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.novaPai, "Diario", 11, titulo));
		}
		else if(!File_Master.files[11]) {
			StartCoroutine(Deletar (File_Master.hellPai, "Diario", 11, titulo, true));
		}
		else{
			visualizer.SetActive(true);
			Visualizador.MostrarTexto(LC.Files_Interno[(int)LC.ling, 8]);
			visualizerTitle.text = titulo;
		}

	}

	/// <summary>
	/// Has no trash-mode branch: this icon is only restored or launched through
	/// File_Master.FP.Game().
	/// </summary>
	public void Gemao(string titulo){
		if(!File_Master.files[14]){
			StartCoroutine(Deletar (File_Master.hellPai, "Game", 14, titulo, true));
		}
		else{
			File_Master.FP.Game();
		}
	}
	
	/// <summary>
	/// Video handlers share this shape. Under Portuguese, a fresh listing of persistentDataPath
	/// picks the source. For example, if persistentDataPath + "/1P.mp4" is missing from the
	/// listing, ExecutarVideo gets LC.Files_Interno[1,9], which comes from row 1 instead of the
	/// Portuguese row.
	/// </summary>
	public void Video1OnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.rootPai, "Vídeo 1", 1, titulo));
		}
		else if(!File_Master.files[1]) {
			StartCoroutine(Deletar (File_Master.hellPai, "Vídeo 1", 1, titulo, true));
		}
		else if (LC.ling == LC.Linguas.pt){
			var ScenariosPortug= Directory.GetFiles(Application.persistentDataPath);
			var arquivoPortug = Application.persistentDataPath + "/" + videos[0];
			// Contains compares whole strings, so the built path must match the listing's form
			// exactly, including the "/" separator.
			if(!ScenariosPortug.Contains(arquivoPortug)){
				StartCoroutine(ExecutarVideo(LC.Files_Interno[1,9]));
			}
			else{
				StartCoroutine (ExecutarVideo (LC.Files_Interno [(int)LC.ling, 9]));

			}
		}
		else{
			StartCoroutine (ExecutarVideo (LC.Files_Interno [(int)LC.ling, 9]));
		}
	}
	public void Video2OnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			// Vídeo 2 uses gamePai and flag 16, Vídeo 3 uses novaPai and flag 10, and Vídeo 4 uses
			// rootPai and flag 0.
			StartCoroutine(Deletar (File_Master.gamePai, "Vídeo 2", 16, titulo));
		}
		else if(!File_Master.files[16]) {
			StartCoroutine(Deletar (File_Master.hellPai, "Vídeo 2", 16, titulo, true));
		}
		else if (LC.ling == LC.Linguas.pt){
			var ScenariosPortug= Directory.GetFiles(Application.persistentDataPath);
			var arquivoPortug = Application.persistentDataPath + "/" + videos[1];
			if(!ScenariosPortug.Contains(arquivoPortug)){
				StartCoroutine(ExecutarVideo(LC.Files_Interno[1,10]));
			}
			else{
				StartCoroutine (ExecutarVideo (LC.Files_Interno [(int)LC.ling, 10]));
			}
		}
		else{
			StartCoroutine (ExecutarVideo (LC.Files_Interno [(int)LC.ling, 10]));
		}
	}
	public void Video3OnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.novaPai, "Vídeo 3", 10, titulo));
		}
		else if(!File_Master.files[10]) {
			StartCoroutine(Deletar (File_Master.hellPai, "Vídeo 3", 10, titulo, true));
		}
		else if (LC.ling == LC.Linguas.pt){
			var ScenariosPortug= Directory.GetFiles(Application.persistentDataPath);
			var arquivoPortug = Application.persistentDataPath + "/" + videos[2];
			if(!ScenariosPortug.Contains(arquivoPortug)){
				StartCoroutine(ExecutarVideo(LC.Files_Interno[1,11]));
			}
			else{
				StartCoroutine (ExecutarVideo (LC.Files_Interno [(int)LC.ling, 11]));
			}
		}
		else{
			StartCoroutine (ExecutarVideo (LC.Files_Interno [(int)LC.ling, 11]));
		}
	}
	public void Video4OnMouseDownAsButton(string titulo){
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.rootPai, "Vídeo 4", 0, titulo));
		}
		else if(!File_Master.files[0]) {
			StartCoroutine(Deletar (File_Master.hellPai, "Vídeo 4", 0, titulo, true));
		}
		else if (LC.ling == LC.Linguas.pt){
			var ScenariosPortug= Directory.GetFiles(Application.persistentDataPath);
			var arquivoPortug = Application.persistentDataPath + "/" + videos[3];
			if(!ScenariosPortug.Contains(arquivoPortug)){
				StartCoroutine(ExecutarVideo(LC.Files_Interno[1,12]));
			}
			else{
				StartCoroutine (ExecutarVideo (LC.Files_Interno [(int)LC.ling, 12]));
			}
		}
		else{
			StartCoroutine (ExecutarVideo (LC.Files_Interno [(int)LC.ling, 12]));
		}
	}

	
	/// <summary>
	/// Runs the playback sequence. TrumpsWall covers the screen and the file window hides while the
	/// Barrinha bar runs. The screen then turns to landscape, the movie plays, and the screen
	/// returns to portrait before the file window comes back with icones hidden. Each step is
	/// awaited, so this order holds.
	/// </summary>
	IEnumerator ExecutarVideo(string qual){
		TrumpsWall.SetActive (true);
		Files.SetActive (false);
		yield return StartCoroutine (Barraopen.Barrinha(this.gameObject, true, 0.08f));
		yield return new WaitForEndOfFrame ();
		yield return StartCoroutine (Rotate (ScreenOrientation.LandscapeLeft));
		// The second Rotate adds at least one more frame even when the orientation already
		// matches, since Rotate always yields once.
		yield return StartCoroutine (Rotate (ScreenOrientation.LandscapeLeft));
		yield return new WaitForEndOfFrame ();
		yield return StartCoroutine (Video (qual));
		yield return new WaitForEndOfFrame ();
		yield return StartCoroutine (Rotate (ScreenOrientation.Portrait));
		yield return StartCoroutine (Rotate (ScreenOrientation.Portrait));
		yield return new WaitForEndOfFrame ();
		icones.SetActive (false);
		Files.SetActive (true);
		TrumpsWall.SetActive (false);
		// Deactivation runs now and again after 0.2 seconds, so a wall re-enabled during that
		// pause is hidden again.
		while(TrumpsWall.activeInHierarchy){
			TrumpsWall.SetActive (false);
		}
		yield return new WaitForSeconds(0.2f);
		while(TrumpsWall.activeInHierarchy){
			TrumpsWall.SetActive (false);
		}

	}

	/// <summary>
	/// Performs the same delayed hide as the end of ExecutarVideo, on its own.
	/// </summary>
	IEnumerator DieWall(){
		yield return new WaitForSeconds(0.2f);
		TrumpsWall.SetActive (false);
		while(TrumpsWall.activeInHierarchy){
			TrumpsWall.SetActive (false);
		}
	}

	/// <summary>
	/// Only under Portuguese, and only for the four names in videos, does qual become a full path
	/// under persistentDataPath; any other value reaches PlayFullScreenMovie unchanged. Unity
	/// pauses during playback, so the frames after it run once the movie ends or input cancels it.
	/// </summary>
	IEnumerator Video(string qual){
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		if (LC.ling == LC.Linguas.pt) {
			if(qual == "1P.mp4" || qual == "2P.mp4" || qual == "3P.mp4" || qual == "4P.mp4"){
				qual = Application.persistentDataPath + "/" + qual;
			}
		}
		// AspectFill keeps the aspect ratio and fills the screen, cropping edges when the ratios
		// differ.
		Handheld.PlayFullScreenMovie (qual, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
	}
	
	/// <summary>
	/// Requests the orientation, then yields one frame at a time until Screen.orientation reports
	/// it. Yielding the enum value waits one frame, just as yielding null would. If the orientation
	/// is never reached, this keeps looping.
	/// </summary>
	IEnumerator Rotate(ScreenOrientation posicaoDesejada){
		ScreenOrientation myOrientation = posicaoDesejada;
		Screen.orientation = myOrientation;
		yield return myOrientation;
		while(Screen.orientation != posicaoDesejada){
			myOrientation = posicaoDesejada;
			Screen.orientation = myOrientation;
			yield return myOrientation;
		}
	}

	/// <summary>
	/// Audio files open through MPP.PLayOut with the matching MPlayer_Master.M value. Aaa uses flag
	/// 3 under rootPai, and AaaHD uses flag 9 under novaPai.
	/// </summary>
	public void Aaa(string titulo){	
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.rootPai, "aaa", 3, titulo));
		}
		else if(!File_Master.files[3]) {
			StartCoroutine(Deletar (File_Master.hellPai, "aaa", 3, titulo, true));
		}
		else{
			MPP.PLayOut(MPlayer_Master.M.aaa);
		}
	}
	public void AaaHD(string titulo){	
		if(File_Master.trash){
			StartCoroutine(Deletar (File_Master.novaPai,  "aaaHD",9, titulo));
		}
		else if(!File_Master.files[9]) {
			StartCoroutine(Deletar(File_Master.hellPai, "aaaHD", 9, titulo, true));
		}
		else{
			MPP.PLayOut(MPlayer_Master.M.aaaHD);
		}
	}
	/// <summary>
	/// Music tracks only have the restore path: each calls Deletar from hellPai with lixo and music
	/// true, using indexes 0 to 7 into MP.musicfile.
	/// </summary>
	public void ForTheWorse(string titulo){
			StartCoroutine(Deletar(File_Master.hellPai, "ForTheWorse", 0 , titulo, true, true));
	}
	public void Despair(string titulo){
			StartCoroutine(Deletar(File_Master.hellPai, "Despair", 1, titulo, true, true));
	}
	public void Decision(string titulo){
			StartCoroutine(Deletar(File_Master.hellPai, "Decision", 2, titulo, true, true));
	}
	public void Mesmerize(string titulo){
			StartCoroutine(Deletar(File_Master.hellPai, "Mesmerize", 3, titulo, true, true));
	}
	public void DrinkingAlone(string titulo){
			StartCoroutine(Deletar(File_Master.hellPai, "DrinkingAlone", 4, titulo, true, true));
	}
	public void Isolation(string titulo){
			StartCoroutine(Deletar(File_Master.hellPai, "Isolation", 5, titulo, true, true));
	}
	public void Shadowlands(string titulo){
			StartCoroutine(Deletar(File_Master.hellPai, "Shadowlands", 6, titulo, true, true));
	}
	public void JazzBars(string titulo){
			StartCoroutine(Deletar(File_Master.hellPai, "JazzBars", 7, titulo, true, true));
	}
	/// <summary>
	/// Trash mode shows entry 4 of the language's LC.Aviso row and clicks File_trash at once,
	/// without waiting for an answer; the icon is not destroyed. Otherwise the Loopanic window
	/// loads through Barraopen.Carregar and the File_Master object is hidden.
	/// </summary>
	public void Loopanic(string titulo){
		if(File_Master.trash){
			certeza.SetActive(true);
			Certeza.MostrarAviso(LC.Aviso[(int)LC.ling, 4], false, false, true);
			File_trash.OnMouseUpAsButton();
		}
		else{
			Barraopen.Carregar(JanelaLoopanic, SelectSquareAll.Tipo.Loopanic, true);
			File_Master.fileMasterGameObject.SetActive(false);
		}
	}

}
