using UnityEngine;
using System.Collections;

public class PlayerHealth : MonoBehaviour {

	public Texture damageTexture;			// Текстура экрана при получении урона
	public AudioClip damageSound; 			// Звук получения урона
	public AudioClip dieSound; 			// Звук смерти

	[HideInInspector]
	public float currentHealth;				
	float regenerationSpeed = 0.55f;	//Скорость регенерации
	float regenerationT;  //Таймер регенерации
	float damageSoundTimer;		//Таймер для проигрывания записанного раннее звука при уроне
	bool dSound;		//флаг для проигрывания записанного раннее звука при уроне
	bool startGameOver;

	
	// Use this for initialization
	public void OnEnable () {
		// Mode 0 regenerates 0.75 per second and mode 2 not at all. Other modes keep 0.55.
		int gameMode = LevelPortal.gameMode;
		if(gameMode == 0) {
			regenerationSpeed = 0.75f;
		}
		if(gameMode == 2) {
			regenerationSpeed = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//Если таймер > 0
		if(regenerationT > 0) {
			// Each hit restarts a 5-second wait before regeneration resumes.
			regenerationT -= Time.deltaTime;
		} else
			//Если здоровье < 100%
		if(currentHealth < 100) {
			// Health is not clamped, so a frame can end just above 100.
			currentHealth += regenerationSpeed * Time.deltaTime;	//Регенерация
		}
		//Если звук при был записан ранее
		if(dSound) {
			//Если таймер для проигрывания записанного раннее звука при уроне не поднялся до необходимого значения
			if(damageSoundTimer < .55f) {
				// Limits the damage sound to about once per 0.55 seconds of repeated hits.
				damageSoundTimer += Time.deltaTime;	//Поднимаем таймер
			} else {
				damageSoundTimer = 0;	//Обнуляем таймер
				dSound = false;		//Выключаем флаг проигрывания урна
			}
		}
	}

	/// <summary>
	/// Отображение GUI при получении урона
	/// </summary>
	void OnGUI () {
		// The overlay alpha is 1 - health/100. At 100 it is 0, and at 25 it is 0.75.
		GUI.color = new Color(1,1,1, 1-(currentHealth/100));		//Прозрачность
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), damageTexture);	//Рисуем текстуру
	}

	/// <summary>
	/// Получение урона
	/// </summary>
	/// <param name="damage">Урон</param>
	public void ApplyDamage (float damage) {
		currentHealth -= damage;		//Станавливаем новое значение здоровья
		regenerationT = 5;	//Активируем таймер регенерации
		
		if(currentHealth > 0) {
			if(!dSound) {
				GetComponent<AudioSource>().PlayOneShot(damageSound);		//Воспроизводим звук при получении урона
				dSound = true;		//Запускаем счётчик проигрывания звука при получении урона
			}
		} else {
			// The flag stops repeated hits at or below zero from starting a second game-over.
			if(!startGameOver) {
				StartCoroutine("StartGameOver");
			}
		}
	}

	IEnumerator StartGameOver() {
		startGameOver = true;
		GetComponent<AudioSource>().PlayOneShot(dieSound);
		float t = 0;
		while(t<1.5f) {
			t+=Time.deltaTime;
			// For 1.5 seconds the camera slides toward its parent's origin.
			Camera.main.transform.localPosition = Vector3.Slerp(Camera.main.transform.localPosition, Vector3.zero, Time.deltaTime*7);
			yield return null;
		}
		// Health is restored before the menu shows, so the overlay clears and a following hit
		// cannot retrigger game over.
		currentHealth = 100;
		FindObjectOfType<GameMenu>().ShowGameOver();
		startGameOver = false;
	}

}
