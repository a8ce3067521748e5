/*
 * Loads a stage map from a text asset and builds the scene from it. Awake picks the asset for the
 * current mode. LoadFromAsset parses the size and tokens into a row-major StageCells array,
 * translating map codes into pipe types and resolving the random pieces. PlayStageCell then
 * receives the grid through CreateCells and Init. CreateMap finally places the start, end and wall
 * prefabs and moves m_playCellObj onto the start cell.
 */
using UnityEngine;

public class PlayStageMap : MonoBehaviour
{
    /*=====================================================
    structure
    =====================================================*/
    private struct MapData
    {
        public int width;
        public int height;
    }


    /*=====================================================
    public variables
    =====================================================*/
    // prefab
    public GameObject m_playCellObj;
    public GameObject m_startCellPrefab;
    public GameObject m_endCellPrefab;
    public GameObject m_wallCellPrefab;
    public TextAsset m_defaultMap;
    public TextAsset[] m_map_textasset;

    /// <summary>
    /// Indexes 0 to 6 hold '1' to '7', so PipeCells[n] is pipe type n + 1.
    /// </summary>
    private char[] PipeCells = { '1', '2', '3', '4', '5', '6', '7', };
    private char[] StageCells;
    /// <summary>
    /// A two-entry scratch buffer, reused by the '5' and '6' codes to pick one of two pipe types.
    /// </summary>
    private int[] pipeNums = new int[2];


    /*=====================================================
    private variables
    =====================================================*/
    private MapData m_mapData;

    private PlayStageCell m_stageCell;

    private Vector3 m_standardCellPos;


    /*=====================================================
    Unity Event
    =====================================================*/
    void Awake()
    {
        m_standardCellPos = new Vector3(GameConsts.FIRST_CELL_POS_X, GameConsts.FIRST_CELL_POS_Y, 0);

        m_stageCell = transform.GetComponent<PlayStageCell>();
        // Runs in Awake so the grid is ready before PlayStageCell.Start calls Draw.
        OnStageStart();
    }


    /*=====================================================
    function
    =====================================================*/
    private void OnStageStart()
    {
        if (DataManager.instance.GameMode == "Normal")
        {
            // Stage is 1-based, so stage 1 uses m_map_textasset[0].
            LoadFromAsset(m_map_textasset[DataManager.instance.Stage - 1]);
        }
        else if (DataManager.instance.GameMode == "Challenge")
        {
            // The integer Random.Range excludes its maximum, giving an index from 0 to MAX_STAGE -
            // 1.
            LoadFromAsset(m_map_textasset[Random.Range(0, GameConsts.MAX_STAGE)]);
        }

        m_stageCell.CreateCells(m_mapData.width, m_mapData.height);
        m_stageCell.Init(StageCells);

        CreateMap();
    }

    private void LoadFromAsset(TextAsset _asset)
    {
        // A null asset skips parsing, so m_mapData and StageCells keep whatever they held before.
        if (_asset != null)
        {
            System.StringSplitOptions opt = System.StringSplitOptions.RemoveEmptyEntries;
            char[] delimit;
            // Blank lines vanish because RemoveEmptyEntries drops the empty strings between '\r'
            // and '\n'.
            string[] lines = _asset.text.Split(new char[] { '\r', '\n' }, opt);

            // 너비 높이 설정
            delimit = new char[] { ',' };
            // The first line holds the width and height, separated by a comma.
            string[] sizes = lines[0].Split(delimit, opt);
            m_mapData.width = int.Parse(sizes[0]);
            m_mapData.height = int.Parse(sizes[1]);

            string[,] buffCells = new string[m_mapData.width, m_mapData.height];

            for (int y = 0; y < m_mapData.height; y++)
            {
                // A file with fewer lines than the declared height logs an error and stops reading
                // rows.
                if (lines.Length <= (y + 1))
                {
                    Debug.LogError("[PipeStageMap] TextAsset Height Over");
                    break;
                }

                string[] values = lines[y + 1].Split(delimit, opt);

                for (int x = 0, cellXSize = m_mapData.width; x < cellXSize; x++)
                {
                    // A row with fewer tokens than the width stops at its last token.
                    if (values.Length <= x)
                    {
                        break;
                    }

                    buffCells[x, y] = values[x];
                }
            }

            // 정보 담기
            StageCells = new char[m_mapData.width * m_mapData.height];
            // Cells are written row by row, so index cnt equals y * width + x.
            int cnt = 0;
            for (var y = 0; y < m_mapData.height; y++)
            {
                for (var x = 0; x < m_mapData.width; x++)
                {
                    // Only the first character of each token counts. '1' to '4' map to pipe types
                    // '2', '4', '1' and '3'. '5' becomes '6' or '7' and '6' becomes '5' or '7',
                    // each picked with Random.Range(0, 2). '-' becomes a random '1' to '4', and
                    // anything else, such as 'S', 'E' or '=', is copied unchanged.
                    switch (buffCells[x, y][0])
                    {
                        case '1':
                            {
                                StageCells[cnt] = '2';
                            }
                            break;
                        case '2':
                            {
                                StageCells[cnt] = '4';
                            }
                            break;
                        case '3':
                            {
                                StageCells[cnt] = '1';
                            }
                            break;
                        case '4':
                            {
                                StageCells[cnt] = '3';
                            }
                            break;

                        case '5':
                            {
                                pipeNums[0] = 5;
                                pipeNums[1] = 6;
                                StageCells[cnt] = PipeCells[pipeNums[Random.Range(0, pipeNums.Length)]];
                            }
                            break;

                        case '6':
                            {
                                pipeNums[0] = 4;
                                pipeNums[1] = 6;
                                StageCells[cnt] = PipeCells[pipeNums[Random.Range(0, pipeNums.Length)]];
                            }
                            break;

                        case '-':
                            {
                                StageCells[cnt] = PipeCells[Random.Range(0, 4)];
                            }
                            break;
                            
                        default:
                            {
                                StageCells[cnt] = buffCells[x, y][0];
                            }
                            break;
                    }

                    cnt++;
                }
            }
        }
        else
        {
        }
    }

    // 실제 맵 그리기
    private void CreateMap()
    {
        // Positions follow the same rule as PlayStageCell.Draw: x grows by CELL_SPACING per column
        // from FIRST_CELL_POS_X, and y shrinks by the same amount per row from FIRST_CELL_POS_Y.
        for (int y = 0; y < m_mapData.height; y++)
        {
            for (int x = 0; x < m_mapData.width; x++)
            {
                // 시작지점이면
                if (m_stageCell.Get(x, y) == 'S')
                {
                    // The start cell also moves m_playCellObj onto itself, at z -7 instead of the
                    // prefabs' 0.
                    m_playCellObj.transform.position = new Vector3(m_standardCellPos.x + x * GameConsts.CELL_SPACING, m_standardCellPos.y - y * GameConsts.CELL_SPACING, -7f);
                    Instantiate(m_startCellPrefab, new Vector3(m_standardCellPos.x + x * GameConsts.CELL_SPACING, m_standardCellPos.y - y * GameConsts.CELL_SPACING, 0), Quaternion.identity);
                }

                // 도달지점이면
                if (m_stageCell.Get(x, y) == 'E')
                {
                    Instantiate(m_endCellPrefab, new Vector3(m_standardCellPos.x + x * GameConsts.CELL_SPACING, m_standardCellPos.y - y * GameConsts.CELL_SPACING, 0), Quaternion.identity);
                }

                // 벽이면
                if (m_stageCell.Get(x, y) == '=')
                {
                    Instantiate(m_wallCellPrefab, new Vector3(m_standardCellPos.x + x * GameConsts.CELL_SPACING, m_standardCellPos.y - y * GameConsts.CELL_SPACING, 0), Quaternion.identity);
                }
            }
        }
    }
}
