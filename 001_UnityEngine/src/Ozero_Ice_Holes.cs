using UnityEngine;

/*===SETUP===
1)Настроить обычный куб так чтоб получилась трещина на земле.абсолютно любая форма.главное меньше чем 1x1 на 10 метров.так как дыры фиксированные.
В шейдере можно устанавливать размер дыр.Режим wire зделать и настроить куб так чтоб он заходил в землю но не выходил за её края.
тоесть у него будет определенная форма,моя трещиноподобная.просто как примитив и меняете его местоположения.
2) Calculate tangent делайте но лучше встроенный рассчет нормалей.

Q.
2.1) Куб должен быть постоянно виден,так как это глобальные координаты и когда он не в пределах видимости,то белка шейдера.он использует глобальные координаты.из-за чего
он не работает если его отключить.в скрипте есть шейдер и глобальный.если пользуетесь глобальным то проследите что бы куб постоянно был активен.

2.2) Можно заметить что вода заходит в эти дыры,тоесть и здесь есть коллизия.
Это банально решается в сцене это кубом,он должен быть между ручьями и там где не нужно заходить в ямы.

Если упали на дно и вдруг не можете выбраться,то выкиньте игровой объект в сцену и дайте коллайдер,травма решена.

*/

[ExecuteInEditMode]
public class Ozero_Ice_Holes : MonoBehaviour
{
	// Setup
	public Transform[] Hole; // ссылка на Transform object
	/// <summary>
	/// When false, HoleSet must be called from elsewhere; it still pushes only once its countdown
	/// runs out.
	/// </summary>
	public bool _UpdateMode = true;
	public float Radius = 1.0f;
	private float _Up;

	private void Update()
	{
		if (_UpdateMode)
		{
			HoleSet();
		}
	}
	/// <summary>
	/// Hole needs at least eight entries; indexes 0-7 are read on every push and any extras are
	/// ignored.
	/// </summary>
	public void HoleSet() // лимит 8 дыр
	{
		// _Up starts at 0, so the first call pushes at once, then about every 0.08 s (12.5 times a
		// second).
		_Up -= Time.deltaTime;
		if (_Up <= 0.0f)
		{
			Shader.SetGlobalVector("_hole_1_pos", Hole[0].position);
			Shader.SetGlobalVector("_hole_2_pos", Hole[1].position);
			Shader.SetGlobalVector("_hole_3_pos", Hole[2].position);
			Shader.SetGlobalVector("_hole_4_pos", Hole[3].position);
			Shader.SetGlobalVector("_hole_5_pos", Hole[4].position);
			Shader.SetGlobalVector("_hole_6_pos", Hole[5].position);
			Shader.SetGlobalVector("_hole_7_pos", Hole[6].position);
			Shader.SetGlobalVector("_hole_8_pos", Hole[7].position);

			// One radius covers all eight holes for every material reading these globals.
			Shader.SetGlobalFloat("_RadiusHoles", Radius);
			_Up = 0.08f;
		}
	}
}
