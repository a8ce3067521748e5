/*
 * Draws the pipe pieces of the loaded map from a fixed pool of cell objects. Start creates the
 * pool, parked and inactive at (1000, 1000), and calls Draw. Draw parks every pooled object again,
 * then hands out one object for each pipe character '1' to '7' in the CellBase grid, setting its
 * cell index, type, sprite and screen position. PlayStageMap fills the grid through CreateCells
 * and Init during Awake and draws the start, end and wall cells itself; DebugMap prints the grid
 * as text.
 */
using UnityEngine;

public class PlayStageCell : CellBase
{
    /*=====================================================
    public variables
    =====================================================*/
    public GameObject StageCellPrefab;
    /// <summary>
    /// Must already have at least (CellXSize - 2) * (CellYSize - 2) slots, because Start writes
    /// into it without resizing.
    /// </summary>
    public GameObject[] StageCells;


    /*=====================================================
    private variables
    =====================================================*/
    private int m_cellListNum;

    private Vector3 m_standardCellPos;


    /*=====================================================
    Unity Event
    =====================================================*/
    void Start()
    {
        // 최초 생성
        m_standardCellPos = new Vector3(GameConsts.FIRST_CELL_POS_X, GameConsts.FIRST_CELL_POS_Y, 0);

        // The pool counts only interior cells, leaving out one border row and one border column on
        // each side; a 10 by 10 grid gives 8 * 8 = 64 objects.
        for (int i = 0, list_max = (CellXSize - 2) * (CellYSize - 2); i < list_max; i++)
        {
            StageCells[i] = Instantiate(StageCellPrefab, new Vector3(1000, 1000, 0), Quaternion.identity) as GameObject;
            StageCells[i].SetActive(false);
        }

        // Draw can run here because PlayStageMap's Awake has already filled Cells.
        Draw();
    }


    /*=====================================================
    function
    =====================================================*/
    public void Draw()
    {
        // Parks and hides every pooled object first, so pieces from a previous Draw never stay on
        // screen.
        for (int i = 0, list_max = StageCells.Length; i < list_max; i++)
        {
            StageCells[i].transform.position = new Vector3(1000, 1000, 0);
            StageCells[i].SetActive(false);
        }

        // Index i is treated as row-major: i % CellXSize is the column and i / CellXSize is the
        // row.
        for (int i = 0, max = Cells.Length; i < max; i++)
        {
            // 변할 가치가 있는 셀일 경우
            switch (Cells[i])
            {
                // 셀의 값이 1일때
                case '1':
                    {
                        // Example: with CellXSize 8, i = 19 is column 3, row 2, so the piece sits
                        // 3 spacings right of the first cell and 2 spacings below it, because y
                        // decreases as the rows go down the screen.
                        float xPos = m_standardCellPos.x + (i % CellXSize) * GameConsts.CELL_SPACING;
                        float yPos = m_standardCellPos.y - (i / CellXSize) * GameConsts.CELL_SPACING;

                        // CellNum keeps the grid index and CellType the digit; PlayPlayerCtrl
                        // reads CellType to look up DIRECTION_TABLE.
                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellNum = i;
                        // char.GetNumericValue('1') returns 1.0, which is cast to the int 1.
                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellType = (int)char.GetNumericValue('1');
                        StageCells[m_cellListNum].GetComponent<tk2dSprite>().SetSprite("pipe_1");
                        StageCells[m_cellListNum].transform.position = new Vector3(xPos, yPos, 0);
                        StageCells[m_cellListNum].SetActive(true);
                        // Every pipe character takes the next slot, so the map must not hold more
                        // pipe pieces than the pool has objects.
                        m_cellListNum++;
                    }
                    break;

                // 셀의 값이 2일때
                case '2':
                    {
                        // Cases '2' to '7' repeat the '1' case with their own digit and "pipe_N"
                        // sprite.
                        float xPos = m_standardCellPos.x + (i % CellXSize) * GameConsts.CELL_SPACING;
                        float yPos = m_standardCellPos.y - (i / CellXSize) * GameConsts.CELL_SPACING;

                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellNum = i;
                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellType = (int)char.GetNumericValue('2');
                        StageCells[m_cellListNum].GetComponent<tk2dSprite>().SetSprite("pipe_2");
                        StageCells[m_cellListNum].transform.position = new Vector3(xPos, yPos, 0);
                        StageCells[m_cellListNum].SetActive(true);
                        m_cellListNum++;
                    }
                    break;

                // 셀의 값이 3일때
                case '3':
                    {
                        float xPos = m_standardCellPos.x + (i % CellXSize) * GameConsts.CELL_SPACING;
                        float yPos = m_standardCellPos.y - (i / CellXSize) * GameConsts.CELL_SPACING;

                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellNum = i;
                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellType = (int)char.GetNumericValue('3');
                        StageCells[m_cellListNum].GetComponent<tk2dSprite>().SetSprite("pipe_3");
                        StageCells[m_cellListNum].transform.position = new Vector3(xPos, yPos, 0);
                        StageCells[m_cellListNum].SetActive(true);
                        m_cellListNum++;
                    }
                    break;

                // 셀의 값이 4일때
                case '4':
                    {
                        float xPos = m_standardCellPos.x + (i % CellXSize) * GameConsts.CELL_SPACING;
                        float yPos = m_standardCellPos.y - (i / CellXSize) * GameConsts.CELL_SPACING;

                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellNum = i;
                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellType = (int)char.GetNumericValue('4');
                        StageCells[m_cellListNum].GetComponent<tk2dSprite>().SetSprite("pipe_4");
                        StageCells[m_cellListNum].transform.position = new Vector3(xPos, yPos, 0);
                        StageCells[m_cellListNum].SetActive(true);
                        m_cellListNum++;
                    }
                    break;

                // 셀의 값이 5일때
                case '5':
                    {
                        float xPos = m_standardCellPos.x + (i % CellXSize) * GameConsts.CELL_SPACING;
                        float yPos = m_standardCellPos.y - (i / CellXSize) * GameConsts.CELL_SPACING;

                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellNum = i;
                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellType = (int)char.GetNumericValue('5');
                        StageCells[m_cellListNum].GetComponent<tk2dSprite>().SetSprite("pipe_5");
                        StageCells[m_cellListNum].transform.position = new Vector3(xPos, yPos, 0);
                        StageCells[m_cellListNum].SetActive(true);
                        m_cellListNum++;
                    }
                    break;

                // 셀의 값이 6일때
                case '6':
                    {
                        float xPos = m_standardCellPos.x + (i % CellXSize) * GameConsts.CELL_SPACING;
                        float yPos = m_standardCellPos.y - (i / CellXSize) * GameConsts.CELL_SPACING;

                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellNum = i;
                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellType = (int)char.GetNumericValue('6');
                        StageCells[m_cellListNum].GetComponent<tk2dSprite>().SetSprite("pipe_6");
                        StageCells[m_cellListNum].transform.position = new Vector3(xPos, yPos, 0);
                        StageCells[m_cellListNum].SetActive(true);
                        m_cellListNum++;
                    }
                    break;

                // 셀의 값이 7일때
                case '7':
                    {
                        float xPos = m_standardCellPos.x + (i % CellXSize) * GameConsts.CELL_SPACING;
                        float yPos = m_standardCellPos.y - (i / CellXSize) * GameConsts.CELL_SPACING;

                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellNum = i;
                        StageCells[m_cellListNum].GetComponent<PlayCell>().CellType = (int)char.GetNumericValue('7');
                        StageCells[m_cellListNum].GetComponent<tk2dSprite>().SetSprite("pipe_7");
                        StageCells[m_cellListNum].transform.position = new Vector3(xPos, yPos, 0);
                        StageCells[m_cellListNum].SetActive(true);
                        m_cellListNum++;
                    }
                    break;
            }

            // 변하지 가치가 없는 셀일 경우 패스
        }
        // m_cellListNum is the next free pool slot; resetting it here lets the next Draw refill
        // the pool from slot 0.
        m_cellListNum = 0;
    }

    // 맵 출력 테스트
    public void DebugMap()
    {
        string str = string.Empty;

        // Breaks a line after every eighth character regardless of CellXSize; the character ending
        // each row is written as is, while spaces elsewhere print as 'x'.
        for (int i = 0, max = Cells.Length; i < max; i++)
        {
            if ((i % 8) == 7)
            {
                str += Cells[i];
                str += '\n';
            }
            else if (Cells[i] == ' ')
            {
                str += 'x';
            }
            else
            {
                str += Cells[i];
            }
        }

        // print is MonoBehaviour's wrapper that logs to the Unity console.
        print(str);
    }
}
