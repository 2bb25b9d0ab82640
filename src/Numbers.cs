/*
 * Shows four digit objects that arrow keys edit: Left/Right choose the column, Up/Down change its
 * digit from 0 to 9 and shift that object's target height by one unit, and each frame every object
 * moves toward its target. prov then holds the digit of the selected column.
 */
using UnityEngine;

public class Numbers : MonoBehaviour {
	public GameObject ob1, ob2, ob3, ob4;  // объекты чисел
	public Vector3 n1, n2, n3 , n4; // местоположение этих цифор
	public int prov; // ответ
	/// <summary>
	/// a is the selected column from 0 to 3, b1 to b4 are the four digits, and b is the digit of
	/// the selected column.
	/// </summary>
	int a,b,b1,b2,b3,b4;
	/// <summary>
	/// nomer receives copies from nom; only rows 0–4 and columns 0–9 are ever used.
	/// </summary>
	int[,] nomer = new int[5,11];
	int[,] nom = new int [5,11];
	// Use this for initialization
	void Start () {
		n1 = ob1.transform.position;
		n2 = ob2.transform.position;
		n3 = ob3.transform.position;
		n4 = ob4.transform.position;

		// Fills every used cell so that nom[i, j] equals j, making a lookup return the digit
		// itself.
		for (int i = 0; i <= 4; i++) {
						for (int j = 0; j <= 9; j++) {
								nom [i, j] = j;
						}

				}
		}
	
	// Update is called once per frame
	void Update () {
		// скорость изменения выбранной цифры
		var d = (n1 - ob1.transform.position).normalized * Time.deltaTime;
		// Each object moves one world unit per second toward its target, and a zero offset
		// normalizes to zero, so an object sitting on its target stays still.
		var d1 = (n2 - ob2.transform.position).normalized * Time.deltaTime;
		var d2 = (n3 - ob3.transform.position).normalized * Time.deltaTime;
		var d3 = (n4 - ob4.transform.position).normalized * Time.deltaTime;
		// перемещение по столбцам
		if(Input.GetKeyDown(KeyCode.LeftArrow) && a > 0)
		{
			a--;
		}
		if(Input.GetKeyDown(KeyCode.RightArrow) && a < 3)
		{
			a++;
		}
		// верх, низ единиц
		if(Input.GetKeyDown(KeyCode.DownArrow) && b1 > 0  && a == 0)
		{
			// Each digit step moves the target by one unit: pressing Up three times on column 0
			// gives b1 = 3 and raises n1.y by 3.
			b1--;
			b = b1;
			n1.y--;
		
		}
		if(Input.GetKeyDown(KeyCode.UpArrow) && b1 < 9 && a == 0)
		{
			b1++;
			b = b1;
			n1.y++;
			
		}
		// верх, низ десяток
		if(Input.GetKeyDown(KeyCode.DownArrow) && b2 > 0  && a == 1)
		{
			b2--;
			b = b2;
			n2.y--;
			
		}
		if(Input.GetKeyDown(KeyCode.UpArrow) && b2 < 9  && a == 1)
		{
			b2++;
			b = b2;
		
			n2.y++;
		}
		// верх, низ сотен
		if(Input.GetKeyDown(KeyCode.DownArrow) && b3 > 0  && a == 2)
		{
			b3--;
			b = b3;
			n3.y--;
			
		}
		if(Input.GetKeyDown(KeyCode.UpArrow) && b3 < 9  && a == 2)
		{
			b3++;
			b = b3;
	
			n3.y++;
		}
		// верх, низ тысяч
		if(Input.GetKeyDown(KeyCode.DownArrow) && b4 > 0  && a == 3)
		{
			b4--;
			b = b4;
			n4.y--;
			
		}
		if(Input.GetKeyDown(KeyCode.UpArrow) && b4 < 9  && a == 3)
		{
			b4++;
			b = b4;

			n4.y++;
		}
		// запоминание цифор в выбранных столбцах
		if(a == 0)
		{
			// Rereads the selected digit each frame, so b follows a after Left or Right even
			// without Up or Down.
			b = b1;
		}
		if(a == 1)
		{
			b = b2;
		}
		if(a == 2)
		{
			b = b3;
		}
		if(a == 3)
		{
			b = b4;
		}
		// перемещение цифр
		ob1.transform.Translate(d);
		ob2.transform.Translate(d1);
		ob3.transform.Translate(d2);
		ob4.transform.Translate(d3);

		// Because nom[a, b] equals b, prov becomes the selected column's digit; for example, a = 2
		// with b3 = 7 gives prov = 7.
		nomer [a, b] = nom [a, b];
		prov = nomer [a, b];
	}
}
