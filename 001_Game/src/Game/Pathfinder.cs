/*
 * Answers walkability queries on a square grid of 0.5-unit cells loaded from a per-scene mask, and
 * runs A* searches over a node map built from that mask with one cell of clearance. LoadMask fills
 * the mask state and calls CreateMapMask, which sizes the node map and the ID-indexed open and
 * closed arrays. CanWalk and the joystick helpers read the raw mask, while FindPath, the end-node
 * fallback and the runtime obstacle edits work on the node map. InsertInQueue queues path requests
 * and Update drains them in FIFO order, starting a coroutine per request until a per-frame
 * millisecond budget is spent; the budget comes from a measured frame rate. Each search reuses
 * shared fields (open and closed arrays, a binary heap, and the start, end and current nodes) and
 * reports its result only through the caller's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using log4net;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game
{
    /// <summary>
    /// Single shared instance reached through Instance. Every search writes the same scratch
    /// fields, so one search must finish before the next starts; this holds because FindPath runs
    /// to completion without yielding.
    /// </summary>
    internal sealed class Pathfinder
    {
        /// <summary>
        /// Side of one cell in world units. The rest of the code uses the same scale directly as x
        /// * 2 and / 0.5f, so changing this value alone does not rescale the grid.
        /// </summary>
        private const float m_Tilesize = 0.5f;
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(Pathfinder));
        
        private readonly MaskFileReader m_MaskReader = new MaskFileReader();

        /// <summary>
        /// Node grid indexed [x, z]. CreateMapMask builds it, the search reads it, and the Dynamic
        /// methods edit it at runtime; searches work on copies and never write G, F or parent into
        /// these nodes.
        /// </summary>
        private Node[,] m_Map;

        /// <summary>
        /// Never assigned here, so it stays 0. GetHeuristics clamps negatives to 0 and scales each
        /// axis step by 10 + 10 * this value.
        /// </summary>
        private int HeuristicAggression;
        private Vector2 m_MapStartPosition;
        private Vector2 m_MapEndPosition;

        private bool DrawMapInEditor;
        /// <summary>
        /// Together with ClimbLimit, this bounds the height change between neighbours that the
        /// neighbour checks accept: a rise below ClimbLimit or a drop below this value.
        /// </summary>
        private float MaxFalldownHeight = 0.1f;
        private bool m_MaskInited = false;
        private int m_MaskWidth = 0;
        private int m_MaskHeight = 0;
        private int m_MapWidth = 0;
        private float ClimbLimit = 0.1f;
        private bool MoveDiagonal = true;
        private int frames = 0;
        /// <summary>
        /// FPS is set to the number of frames counted each time timeleft runs out, i.e. every
        /// updateinterval seconds. It starts at 60, so the first second already has a budget.
        /// </summary>
        private float updateinterval = 1f;
        private float timeleft = 1f;
        private int FPS = 60;
        private int times = 0;
        private int averageFPS = 0;
        /// <summary>
        /// Counts the rings FindEndNode has tried. FindEndNode stops at 20 and never resets it, so
        /// FindPath sets it back to 0 after each search.
        /// </summary>
        private int maxSearchRounds;

        /// <summary>
        /// Pending requests in arrival order; Update always takes index 0 first.
        /// </summary>
        private List<QueuePath> m_Queue = new List<QueuePath>();
        private static readonly Pathfinder m_Instance = new Pathfinder();
        private float overalltimer = 0;
        private int iterations = 0;

        /// <summary>
        /// Binary min-heap on F holding (ID, F) pairs. Each open node's sortedIndex records its
        /// slot, so a cheaper route can be re-sifted without searching the list.
        /// </summary>
        private List<NodeSearch> sortedOpenList = new List<NodeSearch>();

        /// <summary>
        /// Indexed by node ID and sized by SetListsSize to the node count. A non-null slot means
        /// the node is open or closed, and FindPath clears both arrays before each search.
        /// </summary>
        private Node[] openList;
        private Node[] closedList;

        /// <summary>
        /// Per-search copies, not the nodes stored in m_Map. After a successful search currentNode
        /// sits on the end node and is walked back through its parent links.
        /// </summary>
        private Node startNode;
        private Node endNode;
        private Node currentNode;

        private Pathfinder()
        {
        }

        public float Tilesize
        {
            get { return m_Tilesize; }
        }

        public static Pathfinder Instance
        {
            get { return m_Instance; }
        }

        public void Init()
        {
        }

        public void Release()
        {
            m_MaskInited = false;
        }

        /// <summary>
        /// Unlike Release, this also zeroes the widths, so CanWalk's bounds checks fail even for
        /// the raw mask. Both leave m_Map allocated, but FindPath still refuses to run because
        /// m_MaskInited is false.
        /// </summary>
        public void Reset()
        {
            m_MaskInited = false;
            m_MapWidth = m_MaskWidth = 0;
        }

        public int GetMapWidth()
        {
            return m_MapWidth;
        }

        public int GetMaskWidth()
        {
            return m_MaskWidth;
        }
        
        /// <summary>
        /// Loads the scene's mask and rebuilds the node map from it. A rebuild replaces m_Map,
        /// which drops any obstacles added with DynamicMapEdit.
        /// </summary>
        public void LoadMask(string sceneName)
        {
            string file2 = string.Format("config/mask/{0}.mask", sceneName);
            if (m_MaskReader.Load(file2) && m_MaskReader.Mask != null)
            {
                m_MaskInited = true;
                // The mask is treated as square: its height is taken from its width.
                m_MaskHeight = m_MaskWidth = m_MaskReader.Mask.MaskWidth;

                // There are two cells per world unit, so the map spans half as many world units as
                // there are cells; a 512-cell mask gives 256.
                m_MapWidth = m_MaskWidth / 2;
                m_MapStartPosition = new Vector2(0, 0);
                // End corner in world units. With the start fixed at the origin, CreateMapMask
                // gets 256 / 0.5 = 512 nodes per side from a 512-cell mask, one node per mask
                // cell.
                m_MapEndPosition = new Vector2(m_MaskWidth / 2, m_MaskHeight / 2);

                CreateMapMask();
            }
            else
            {
                // A failed load zeroes the sizes, so every later bounds check fails and CanWalk
                // returns false. The inited flag and any earlier m_Map stay as they were.
                m_MaskWidth = m_MaskHeight = 0;
            }
        }

        public void ShowMask()
        {
            // Toggles the overlay that OnDrawGizmosSelected draws.
            DrawMapInEditor = !DrawMapInEditor;
        }

        public bool CanWalk(float x, float z)
        {
            // Converts world position to cell with 0.5-unit cells, so x = 3.1 gives
            // FloorToInt(6.2) = 6. Floor rather than truncation maps small negative coordinates to
            // -1, which the bounds check then rejects.
            var grid_x = Mathf.FloorToInt(x * 2);
            var grid_z = Mathf.FloorToInt(z * 2);

            return CanWalk(grid_x, grid_z);
        }

        // from the grid get
        public bool CanWalk(int gridX, int gridZ)
        {
            // A set mask bit means blocked. Cells outside the mask, and any query made before a
            // successful LoadMask, count as blocked.
            return m_MaskInited &&
                   m_MaskReader.Mask != null &&
                   gridX >= 0 && gridX < m_MaskWidth &&
                   gridZ >= 0 && gridZ < m_MaskHeight &&
                   !m_MaskReader.Mask.GetMask(gridX, gridZ);
        }

        public bool CanWalkLinkedGrid(float x, float z)
        {
            var grid_x = Mathf.FloorToInt(x * 2);
            var grid_z = Mathf.FloorToInt(z * 2);

            return CanWalkLinkedGrid(grid_x, grid_z);
        }

        /// <summary>
        /// True only when the cell and all eight neighbours are walkable, which gives one cell of
        /// clearance. A cell on the mask edge always fails because part of its ring lies out of
        /// bounds.
        /// </summary>
        private bool CanWalkLinkedGrid(int gridX, int gridZ)
        {
            for (int x = gridX - 1; x <= gridX + 1; ++x)
            {
                for (int z = gridZ - 1; z <= gridZ + 1; ++z)
                {
                    if (!CanWalk(x, z))
                        return false;
                }
            }
            return true;
        }

        public bool GetPosCanWalk(float x, float z, out Vector2 pos)
        {
            pos = Vector2.zero;
            // A walkable point is returned unchanged, not snapped to its cell centre.
            if (CanWalk(x, z))
            {
                pos = new Vector2(x,z);
                return true; ;
            }

            var grid_x = Mathf.FloorToInt(x * 2);
            var grid_z = Mathf.FloorToInt(z * 2);
            // Otherwise the 3x3 ring is scanned x-major from -1 to +1, and the first walkable cell
            // wins. It is returned as its centre, e.g. cell (5, 7) gives (2.75, 3.75); the centre
            // cell is tested again here and fails again.
            for (int x2 = grid_x - 1; x2 <= grid_x + 1; ++x2)
            {
                for (int z2 = grid_z - 1; z2 <= grid_z + 1; ++z2)
                {
                    if (CanWalk(x2, z2))
                    {
                        pos = new Vector2(x2*m_Tilesize +m_Tilesize*0.5f, z2*m_Tilesize+m_Tilesize*0.5f);
                        return true;
                    }
                }
            }
            // Nothing within one cell is walkable, so pos stays zero.
            return false;
        }

        /// <summary>
        /// Returns the joystick target itself if it has clearance. Otherwise it tries one step from
        /// the player's cell towards the target, checking clearance at each candidate cell centre.
        /// </summary>
        public bool GetJoystickMovePos(float x, float z, out Vector2 pos)
        {
            pos = Vector2.zero;
            if (Instance.CanWalkLinkedGrid(x, z))
            {
                pos.x = x;
                pos.y = z;
                return true;
            }

            var toDir = new Vector2(x, z);
            // Reads the player position from PlayerRole; the world x/z plane maps to this
            // Vector2's x/y.
            var heroPos = new Vector2(PlayerRole.Instance.Pos.x, PlayerRole.Instance.Pos.z);
            
            var dir = toDir - heroPos;
            dir.Normalize();

            var dirs = new Vector2[5];
            // These are exact float tests, so only a move exactly along an axis takes these
            // branches. A zero vector (target equal to the player position) also takes this first
            // branch with every candidate zero, so nothing is tried.
            if (dir.x == 0)
            {//1,z
                dirs[0] = new Vector2(0, dir.y);
                dirs[1] = Vector2.zero;
                dirs[2] = Vector2.zero;
                dirs[3] = Vector2.zero;
                dirs[4] = Vector2.zero;
            }
            else if (dir.y == 0)
            {//x,1
                dirs[0] = new Vector2(dir.x, 0);
                dirs[1] = Vector2.zero;
                dirs[2] = Vector2.zero;
                dirs[3] = Vector2.zero;
                dirs[4] = Vector2.zero;
            }
            else
            {//x,y
                // A diagonal move tries the diagonal cell first, then the x step, then the z step;
                // a direction of (0.6, -0.8) gives (1, -1), (1, 0), (0, -1).
                int x1 = dir.x > 0 ? 1 : -1;
                int y1 = dir.y > 0 ? 1 : -1;
                dirs[0] = new Vector2(x1, y1);
                dirs[1] = new Vector2(x1, 0);
                dirs[2] = new Vector2(0, y1);
                dirs[3] = Vector2.zero;
                dirs[4] = Vector2.zero;
            }

            var grid_x = Mathf.FloorToInt(PlayerRole.Instance.Pos.x * 2);
            var grid_z = Mathf.FloorToInt(PlayerRole.Instance.Pos.z * 2);
            foreach (var v in dirs)
            {
                pos = new Vector2((grid_x + v.x) * m_Tilesize + m_Tilesize * 0.5f, (grid_z + v.y) * m_Tilesize + m_Tilesize * 0.5f);
                // Zero entries are placeholders and are skipped. The last entry is always zero, so
                // when the method fails pos holds the player's own cell centre.
                if (v.x == 0 && v.y == 0)
                    continue;
                // Applies the same clearance test used for the target to the candidate centre;
                // player cell (10, 4) with step (1, -1) tests (5.75, 1.75).
                if (CanWalkLinkedGrid(pos.x, pos.y))
                    return true;
            }
            return false;
        }

        public void Update()
        {
            // Counts frames until a second has passed, then stores the count as FPS. frames is at
            // least 1 at that point, so FPS never reaches 0.
            timeleft -= Time.deltaTime;
            frames++;
            if (timeleft <= 0f)
            {
                FPS = frames;
                averageFPS += frames;
                times++;
                timeleft = updateinterval;
                frames = 0;
            }

            float msPerFrame = 0;
            // Integer division: 60 FPS gives 1000 / 60 = 16 ms, and 30 FPS gives 33.
            float budget = 1000/FPS;

            // Each started coroutine runs FindPath synchronously before its first yield, so the
            // stopwatch measures the whole search and its callback.
            while (m_Queue.Count > 0 && msPerFrame < budget)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                GamePortal.Instance.StartCoroutine(PathHandler(m_Queue[0].startPos,
                                                               m_Queue[0].endPos,
                                                               m_Queue[0].storeRef));
                m_Queue.RemoveAt(0);
                sw.Stop();
                // ElapsedMilliseconds counts whole milliseconds, so a search under 1 ms adds 0 and
                // does not use up the budget.
                msPerFrame += sw.ElapsedMilliseconds;
                overalltimer += sw.ElapsedMilliseconds;
                iterations++;
            }
        }

        /// <summary>
        /// 建造地图
        /// </summary>
        private void CreateMapMask()
        {
            // With the start at the origin and the end at half the mask size, both counts below
            // equal the mask width when that width is even.
            int startX = (int)m_MapStartPosition.x;
            int startY = (int)m_MapStartPosition.y;

            int endX = (int)m_MapEndPosition.x;
            int endY = (int)m_MapEndPosition.y;

            // yCoord holds the number of nodes along x and xCoord the number along z, matching the
            // [x, z] layout of the map.
            int yCoord = (int)((endX - startX) / 0.5f);
            int xCoord = (int)((endY - startY) / 0.5f);

            m_Map = new Node[yCoord, xCoord];

            int collection = yCoord * xCoord;

            // The open and closed arrays need one slot per node ID.
            SetListsSize(collection);
            int unwalkcount = 0;
            int totalcount = 0;
            for (int y = 0; y < xCoord; y++)
            {
                for (int x = 0; x < yCoord; x++)
                {
                    // Node centre in world units: node (3, 0) sits at (1.75, 0.25).
                    float pos_x = startX + x * 0.5f + 0.25f;
                    float pos_y = startY + y * 0.5f + 0.25f;
                    // Row-major ID, unique per node and below the array size; it is the index into
                    // openList and closedList.
                    int id = y * yCoord + x;
                    // A node is walkable only if the full 3x3 block around its cell is clear in
                    // the mask, so nodes next to a blocked cell or the mask edge are blocked.
                    bool walkable = CanWalkLinkedGrid(pos_x, pos_y);
                    totalcount++;
                    if (walkable)
                    {
                        unwalkcount++;
                    }
                    // Every node gets height 0.
                    m_Map[x, y] = new Node(x, y, 0, id, pos_x, pos_y, walkable);
                }
            }
        }


        /// <summary>
        /// Queues a request; listMethod receives the path later, when Update reaches it.
        /// </summary>
        public void InsertInQueue(Vector3 startPos, Vector3 endPos, Action<List<Vector3>> listMethod)
        {
            QueuePath queuePath = new QueuePath(startPos, endPos, listMethod);
            m_Queue.Add(queuePath);
        }
        
        /// <summary>
        /// Reallocated on each map build; searches only clear them.
        /// </summary>
        private void SetListsSize(int size)
        {
            openList = new Node[size];
            closedList = new Node[size];
        }
        
        /// <summary>
        /// PathHandler and SinglePath wrap FindPath in coroutines so Update can start them on
        /// GamePortal; the search itself does not yield.
        /// </summary>
        private IEnumerator PathHandler(Vector3 startPos, Vector3 endPos, Action<List<Vector3>> listMethod)
        {
            yield return GamePortal.Instance.StartCoroutine(SinglePath(startPos, endPos, listMethod));
        }

        private IEnumerator SinglePath(Vector3 startPos, Vector3 endPos, Action<List<Vector3>> listMethod)
        {
            FindPath(startPos, endPos, listMethod);
            yield return null;
        }
        
        /// <summary>
        /// Runs A* from the node nearest startPos to the node nearest endPos. listMethod receives
        /// the waypoints after the start node up to and including the end node, or an empty list
        /// when no start, end or route is found.
        /// </summary>
        public void FindPath(Vector3 startPos, Vector3 endPos, Action<List<Vector3>> listMethod)
        {
            // No map loaded, or Release/Reset has been called: returns without invoking listMethod
            // at all.
            if (m_Map == null || !m_MaskInited)
                return;

            List<Vector3> path = new List<Vector3>();
            // Stays true only when the end node came straight from FindClosestNode. It is set
            // false when the wider FindEndNode search supplies the end, which also turns off the
            // trimming below.
            bool endNotWalkable = true;
            
            SetStartAndEndNode(startPos, endPos);

            if (startNode != null)
            {
                if (endNode == null)
                {
                    endNotWalkable = false;
                    // The end cell and its ring are blocked, so rings of growing radius are
                    // searched for the nearest walkable node.
                    FindEndNode(endPos);
                    if (endNode == null)
                    {
                        maxSearchRounds = 0;
                        listMethod(new List<Vector3>());
                        return;
                    }
                }

                // Membership is tested by non-null slots, so both arrays must be emptied before
                // each search; both have the same length.
                Array.Clear(openList, 0, openList.Length);
                Array.Clear(closedList, 0, openList.Length);

                if (sortedOpenList.Count > 0)
                    sortedOpenList.Clear();

                // The start node must be in openList before BHInsertNode runs, because
                // BHInsertNode writes its sortedIndex there.
                openList[startNode.ID] = startNode;
                BHInsertNode(new NodeSearch(startNode.ID, startNode.F));
                bool found = false;

                while (!found)
                {
                    // The heap ran out without reaching the end, so the goal is unreachable and an
                    // empty list is returned.
                    if (sortedOpenList.Count == 0)
                    {
                        listMethod(new List<Vector3>());
                        return;
                        //Not reachable!
                    }
                    // Pops the lowest F and closes it. Its openList slot is cleared so OnOpenList
                    // stops reporting it.
                    int lowest = BHGetLowest();
                    currentNode = openList[lowest];
                    closedList[currentNode.ID] = currentNode;
                    openList[lowest] = null;


                    // Compared by ID because the start and end nodes are copies, not the same
                    // objects.
                    if (currentNode.ID == endNode.ID)
                    {
                        found = true;
                    }
                    else
                    {
                        if (MoveDiagonal)
                        {
                            NeighbourCheck();
                        }
                        else
                        {
                            NonDiagonalNeighborCheck();
                        }
                    }
                }

                // Walks parent links back to the start node, whose parent is null, so the start
                // itself is never added.
                while (currentNode.parent != null)
                {
                    path.Add(new Vector3(currentNode.xCoord, currentNode.yCoord, currentNode.zCoord));
                    currentNode = currentNode.parent;
                }
                path.Reverse();

                // With three or more points, two local shortcuts are applied.
                if(path.Count > 2)
                {
                    if (endNotWalkable)
                    {
                        // Drops the second-to-last point when the last point is closer to the
                        // third-to-last than the step from third-to-last to second-to-last. Going
                        // (0,0) diagonally to (0.5,0.5) and then to (0.5,0) gives 0.5 < 0.71, so
                        // (0.5,0.5) is removed.
                        if (Vector3.Distance(path[path.Count - 1], path[path.Count - 3]) < Vector3.Distance(path[path.Count - 3], path[path.Count - 2]))
                        {
                            path.RemoveAt(path.Count - 2);
                        }

                        // Likewise drops the first waypoint when the second one is nearer to the
                        // actual start position than the first waypoint is to it.
                        if (Vector3.Distance(path[1], startPos) < Vector3.Distance(path[0], path[1]))
                        {
                            path.RemoveAt(0);
                        }
                    }
                }
                // Reset so the next FindEndNode gets its full 20 rounds.
                maxSearchRounds = 0;
                listMethod(path);
                return;
            }
            else
            {
                maxSearchRounds = 0;
                listMethod(new List<Vector3>());
                return;
            }
        }

        private void SetStartAndEndNode(Vector3 start, Vector3 end)
        {
            startNode = FindClosestNode(start);
            endNode = FindClosestNode(end);
        }
        /// <summary>
        /// Maps a world position to a node index and returns a fresh copy of that node, or of the
        /// first walkable node in its 3x3 ring. It returns null when the position is out of range
        /// or nothing walkable is near.
        /// </summary>
        private Node FindClosestNode(Vector3 pos)
        {
            // With the origin start set by LoadMask, this is floor(pos / 0.5), so x = 3.1 gives
            // node 6.
            int x = m_MapStartPosition.x < 0 ? Mathf.FloorToInt((pos.x + Mathf.Abs(m_MapStartPosition.x)) / 0.5f) : Mathf.FloorToInt((pos.x - m_MapStartPosition.x) / 0.5f);
            int z = m_MapStartPosition.y < 0 ? Mathf.FloorToInt((pos.z + Mathf.Abs(m_MapStartPosition.y)) / 0.5f) : Mathf.FloorToInt((pos.z - m_MapStartPosition.y) / 0.5f);
            // Bounded by the mask size, which equals the node count per side.
            if (x < 0 || x >= m_MaskWidth || z < 0 || z >= m_MaskHeight)
                return null;
            Node node = m_Map[x, z];
            if (node.walkable)
            {
                // Returns a copy with fresh search state, so G, F and parent set during the search
                // never reach m_Map.
                return new Node(x, z, node.yCoord, node.ID, node.xCoord, node.zCoord, node.walkable);
            }
            else
            {
                // Scanned z-major, so the first walkable node in row z - 1 comes first.
                for (int i = z - 1; i < z + 2; i++)
                {
                    for (int j = x - 1; j < x + 2; j++)
                    {
                        if (i > -1 && i < m_Map.GetLength(1) && j > -1 && j < m_Map.GetLength(0) && m_Map[j, i].walkable)
                        {
                            return new Node(j, i, m_Map[j, i].yCoord, m_Map[j, i].ID, m_Map[j, i].xCoord, m_Map[j, i].zCoord, m_Map[j, i].walkable);
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Sets endNode to the walkable node on the first non-empty ring that the grid heuristic
        /// puts nearest the requested cell. endNode stays null when the position is off the map or
        /// 20 rings hold nothing.
        /// </summary>
        private void FindEndNode(Vector3 pos)
        {
            int x = m_MapStartPosition.x < 0 ? Mathf.FloorToInt((pos.x + Mathf.Abs(m_MapStartPosition.x)) / 0.5f) : Mathf.FloorToInt((pos.x - m_MapStartPosition.x) / 0.5f);
            int z = m_MapStartPosition.y < 0 ? Mathf.FloorToInt((pos.z + Mathf.Abs(m_MapStartPosition.y)) / 0.5f) : Mathf.FloorToInt((pos.z - m_MapStartPosition.y) / 0.5f);
            if (x < 0 || x >= m_MaskWidth || z < 0 || z >= m_MaskHeight)
                return;
            Node node = m_Map[x, z];

            List<Node> endNodes = new List<Node>();

            int range = 1;

            // The radius grows by one per round: radius 1 checks 8 cells, radius 2 the next 16, up
            // to radius 20 at most.
            while (endNodes.Count < 1 && maxSearchRounds < 20)
            {
                endNodes = EndNodeNeighbourCheck(x, z, range);
                range++;
                maxSearchRounds++;
            }

            if (endNodes.Count > 0)
            {
                int bestHeuristicValue = 99999999;
                Node possibleEndNode = null;
                foreach (Node eNode in endNodes)
                {
                    // Scores each ring node against the requested cell. With HeuristicAggression 0
                    // an orthogonal neighbour scores 10 and a diagonal one 20, and ties go to the
                    // node scanned first.
                    int tempHValue = GetHeuristics(node, eNode);
                    if (tempHValue < bestHeuristicValue)
                    {
                        bestHeuristicValue = tempHValue;
                        possibleEndNode = eNode;
                    }
                }
                // Stored as a copy, like the nodes from FindClosestNode.
                endNode = new Node(possibleEndNode.x, possibleEndNode.y, possibleEndNode.yCoord, possibleEndNode.ID, possibleEndNode.xCoord, possibleEndNode.zCoord, possibleEndNode.walkable);
            }
        }

        /// <summary>
        /// Returns the walkable nodes on the square ring at Chebyshev distance r from (x, z),
        /// clipped to the map.
        /// </summary>
        private List<Node> EndNodeNeighbourCheck(int x, int z, int r)
        {
            List<Node> nodes = new List<Node>();
            for (int i = z - r; i < z + r + 1; i++)
            {
                for (int j = x - r; j < x + r + 1; j++)
                {
                    if (i > -1 && j > -1 && i < m_Map.GetLength(0) && j < m_Map.GetLength(1))
                    {
                        // Cells strictly inside the ring were covered by earlier rounds and are
                        // skipped.
                        if (i >= z - r + 1 && i <= z + r - 1 && j >= x - r + 1 && j <= x + r - 1)
                        {
                        }
                        else
                        {
                            if (m_Map[j, i].walkable)
                            {
                                nodes.Add(m_Map[j, i]);
                            }
                        }
                    }
                }
            }
            return nodes;
        }

        /// <summary>
        /// Expands currentNode's eight neighbours. Unseen walkable nodes are opened as copies
        /// pointing back to currentNode, and open nodes are re-parented when the route through
        /// currentNode is cheaper.
        /// </summary>
        private void NeighbourCheck()
        {
            int x = currentNode.x;
            int y = currentNode.y;
            for (int i = y - 1; i < y + 2; i++)
            {
                for (int j = x - 1; j < x + 2; j++)
                {

                    if (i > -1 && i < m_Map.GetLength(1) && j > -1 && j < m_Map.GetLength(0))
                    {
                        // Closed nodes are final and are never reopened.
                        if (!(i == y && j == x) && m_Map[j, i].walkable && !OnClosedList(m_Map[j, i].ID))
                        {
                            // Accepts a rise in [0, ClimbLimit) or a drop in [0,
                            // MaxFalldownHeight). Every node from CreateMapMask has height 0, so
                            // the difference is 0 and this always passes.
                            if (m_Map[j, i].yCoord - currentNode.yCoord < ClimbLimit && m_Map[j, i].yCoord - currentNode.yCoord >= 0 || currentNode.yCoord - m_Map[j, i].yCoord < MaxFalldownHeight && currentNode.yCoord >= m_Map[j, i].yCoord)
                            {
                                if (!OnOpenList(m_Map[j, i].ID))
                                {
                                    Node node = new Node(m_Map[j, i].x, m_Map[j, i].y, m_Map[j, i].yCoord, m_Map[j, i].ID, m_Map[j, i].xCoord, m_Map[j, i].zCoord, m_Map[j, i].walkable, currentNode);

                                    // H measures the distance to endNode, which must be set before
                                    // the search starts.
                                    node.H = GetHeuristics(m_Map[j, i].x, m_Map[j, i].y);
                                    // G accumulates 10 per straight step and 14 per diagonal step.
                                    node.G = GetMovementCost(x, y, j, i) + currentNode.G;
                                    node.F = node.H + node.G;
                                    openList[node.ID] = node;
                                    BHInsertNode(new NodeSearch(node.ID, node.F));
                                }
                                else
                                {
                                    Node node = GetNodeFromOpenList(m_Map[j, i].ID);
                                    // When an improvement is found, only G and F change and F goes
                                    // down, so BHSortNode's sift-up is enough to restore the heap.
                                    if (currentNode.G + GetMovementCost(x, y, j, i) < openList[m_Map[j, i].ID].G)
                                    {
                                        node.parent = currentNode;
                                        node.G = currentNode.G + GetMovementCost(x, y, j, i);
                                        node.F = node.G + node.H;
                                        BHSortNode(node.ID, node.F);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same as NeighbourCheck, but with diagonal steps removed.
        /// </summary>
        private void NonDiagonalNeighborCheck()
        {
            int x = currentNode.x;
            int y = currentNode.y;
            for (int i = y - 1; i < y + 2; i++)
            {
                for (int j = x - 1; j < x + 2; j++)
                {

                    if (i > -1 && i < m_Map.GetLength(1) && j > -1 && j < m_Map.GetLength(0))
                    {
                        // Cost 14 marks a diagonal, so cost < 14 keeps only the four straight
                        // neighbours.
                        if (!(i == y && j == x) && GetMovementCost(x, y, j, i) < 14 && m_Map[j, i].walkable && !OnClosedList(m_Map[j, i].ID))
                        {
                            if (m_Map[j, i].yCoord - currentNode.yCoord < ClimbLimit && m_Map[j, i].yCoord - currentNode.yCoord >= 0 || currentNode.yCoord - m_Map[j, i].yCoord < MaxFalldownHeight && currentNode.yCoord >= m_Map[j, i].yCoord)
                            {
                                if (!OnOpenList(m_Map[j, i].ID))
                                {
                                    Node node = new Node(m_Map[j, i].x, m_Map[j, i].y, m_Map[j, i].yCoord, m_Map[j, i].ID, m_Map[j, i].xCoord, m_Map[j, i].zCoord, m_Map[j, i].walkable, currentNode);
                                    node.H = GetHeuristics(m_Map[j, i].x, m_Map[j, i].y);
                                    node.G = GetMovementCost(x, y, j, i) + currentNode.G;
                                    node.F = node.H + node.G;
                                    openList[node.ID] = node;
                                    BHInsertNode(new NodeSearch(node.ID, node.F));

                                }
                                else
                                {
                                    Node node = GetNodeFromOpenList(m_Map[j, i].ID);
                                    if (currentNode.G + GetMovementCost(x, y, j, i) < openList[m_Map[j, i].ID].G)
                                    {
                                        node.parent = currentNode;
                                        node.G = currentNode.G + GetMovementCost(x, y, j, i);
                                        node.F = node.G + node.H;
                                        BHSortNode(node.ID, node.F);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ChangeFValue(int id, int F)
        {
            foreach (NodeSearch ns in sortedOpenList)
            {
                if (ns.ID == id)
                {
                    ns.F = F;
                }
            }
        }

        /// <summary>
        /// Only meaningful during a search, after FindPath has cleared the arrays.
        /// </summary>
        private bool OnOpenList(int id)
        {
            if (openList[id] == null)
            {
                return false;
            }
            return true;
        }

        private bool OnClosedList(int id)
        {
            if (closedList[id] == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Manhattan distance to endNode scaled by 10 per step: 3 columns and 2 rows away gives 50
        /// with aggression 0 and 100 with aggression 1.
        /// </summary>
        private int GetHeuristics(int x, int y)
        {
            int ha = (HeuristicAggression < 0 ? 0 : HeuristicAggression);
            return (Mathf.Abs(x - endNode.x) * (10 + 10 * ha)) + (Mathf.Abs(y - endNode.y) * (10 + 10 * ha));
        }
        private int GetHeuristics(Node a, Node b)
        {
            int ha = (HeuristicAggression < 0 ? 0 : HeuristicAggression);
            return (Mathf.Abs(a.x - b.x) * (10 + 10 * ha)) + (Mathf.Abs(a.y - b.y) * (10 + 10 * ha));
        }
        /// <summary>
        /// 14 approximates 10 times the square root of 2 for a diagonal step.
        /// </summary>
        private int GetMovementCost(int x, int y, int j, int i)
        {
            //Straight otherwise diagonal
            if (x == j || y == i)
            {
                return 10;
            }
            else
            {
                return 14;
            }

        }

        private Node GetNodeFromOpenList(int id)
        {
            if (openList[id] == null)
            {
                return null;
            }
            return openList[id];
        }

        /// <summary>
        /// Appends to the heap and sifts up while the new F is strictly lower than its parent's; an
        /// equal F stays below. openList[ns.ID] must already be set, because sortedIndex is written
        /// on it.
        /// </summary>
        private void BHInsertNode(NodeSearch ns)
        {
            if (sortedOpenList.Count == 0)
            {
                sortedOpenList.Add(ns);
                openList[ns.ID].sortedIndex = 0;
                return;
            }
            sortedOpenList.Add(ns);

            bool sorting = true;
            int place = sortedOpenList.Count - 1;
            openList[ns.ID].sortedIndex = place;
            while (sorting)
            {

                // Finds the parent slot by integer division: slots 1 and 2 have parent 0, and
                // slots 5 and 6 have parent 2.
                int floor = Mathf.FloorToInt((place - 1) / 2);
                if (place == 0)
                {
                    sorting = false;
                    openList[sortedOpenList[place].ID].sortedIndex = 0;
                }

                else if (sortedOpenList[place].F < sortedOpenList[floor].F)
                {
                    // Swaps with the parent and updates both nodes' sortedIndex, so later
                    // BHSortNode calls find them.
                    NodeSearch temp = sortedOpenList[floor];
                    sortedOpenList[floor] = sortedOpenList[place];
                    sortedOpenList[place] = temp;

                    openList[sortedOpenList[place].ID].sortedIndex = place;
                    openList[sortedOpenList[floor].ID].sortedIndex = floor;
                    place = floor;
                }
                else
                {
                    sorting = false;
                }
            }
        }

        /// <summary>
        /// Lowers a key already in the heap by writing the new F into the node's slot and sifting
        /// up only. Sifting up suffices because callers pass only smaller F values.
        /// </summary>
        private void BHSortNode(int id, int F)
        {
            bool sorting = true;
            int place = openList[id].sortedIndex;
            sortedOpenList[place].F = F;
            while (sorting)
            {
                int floor = Mathf.FloorToInt((place - 1) / 2);
                if (place == 0)
                {
                    sorting = false;
                    openList[sortedOpenList[place].ID].sortedIndex = 0;
                }

                else if (sortedOpenList[place].F < sortedOpenList[floor].F)
                {
                    NodeSearch temp = sortedOpenList[floor];
                    sortedOpenList[floor] = sortedOpenList[place];
                    sortedOpenList[place] = temp;

                    openList[sortedOpenList[place].ID].sortedIndex = place;
                    openList[sortedOpenList[floor].ID].sortedIndex = floor;
                    place = floor;
                }
                else
                {
                    sorting = false;
                }
            }
        }

        /// <summary>
        /// Removes the root and returns its node ID, or -1 for an empty heap. FindPath checks for
        /// an empty heap first, so it never gets -1.
        /// </summary>
        private int BHGetLowest()
        {
            if (sortedOpenList.Count == 1)
            {
                int id = sortedOpenList[0].ID;
                sortedOpenList.RemoveAt(0);
                return id;
            }
            if (sortedOpenList.Count > 1)
            {
                int id = sortedOpenList[0].ID;
                // Moves the last entry to the root and sifts it down towards the smaller child: F
                // values [20, 30, 25, 40] pop 20, become [40, 30, 25], then [25, 30, 40].
                sortedOpenList[0] = sortedOpenList[sortedOpenList.Count - 1];
                sortedOpenList.RemoveAt(sortedOpenList.Count - 1);
                openList[sortedOpenList[0].ID].sortedIndex = 0;
                int current = 0;
                bool sorting = true;
                while (sorting)
                {
                    int swopCandidate = -1;
                    int child1 = (current * 2) + 1;
                    int child2 = (current * 2) + 2;
                    if (child1 >= sortedOpenList.Count)
                    {
                        break;
                    }

                    swopCandidate = child1;
                    if (child2 < sortedOpenList.Count && sortedOpenList[child2].F < sortedOpenList[child1].F)
                    {
                        swopCandidate = child2;
                    }

                    // Stops once the parent is not larger than its smaller child.
                    if (sortedOpenList[current].F > sortedOpenList[swopCandidate].F)
                    {
                        NodeSearch temp = sortedOpenList[current];
                        sortedOpenList[current] = sortedOpenList[swopCandidate];
                        sortedOpenList[swopCandidate] = temp;

                        openList[sortedOpenList[current].ID].sortedIndex = current;
                        openList[sortedOpenList[swopCandidate].ID].sortedIndex = swopCandidate;
                        current = swopCandidate;
                    }
                    else
                    {
                        break;
                    }
                }
                return id;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Draws the debug overlay while ShowMask has it turned on: one translucent column per
        /// blocked node, then the map range box.
        /// </summary>
        public void OnDrawGizmosSelected()
        {
            if (DrawMapInEditor && m_Map != null)
            {
                for (int j = 0; j < m_Map.GetLength(1); j++)
                {
                    for (int i = 0; i < m_Map.GetLength(0); i++)
                    {
                        if (!m_Map[i, j].walkable)
                        {
                            // Green when the mask cell itself is free, so the node is blocked only
                            // by the clearance rule or a runtime edit; red when the mask cell is
                            // blocked. Node indices equal mask cell indices here.
                            Gizmos.color = CanWalk(i, j) ? new Color(0, 0.8f, 0, 0.3f) : new Color(0.8f, 0, 0, 0.3f);
                            Gizmos.DrawCube(new Vector3(m_Map[i, j].xCoord, m_Map[i, j].yCoord + 5, m_Map[i, j].zCoord), new Vector3(0.5f, 5f, 0.5f));
                        }
                    }
                }
                // The yellow wire box outlines the range from the world-map data for the current
                // map id, 5 units tall from the current surface height.
                var mapData = DataWorldmapManager.Instance.GetDataByMapId(SceneManager.Instance.MapId);
                if (mapData != null)
                {
                    Gizmos.color = Color.yellow;
                    Gizmos.DrawWireCube(
                        new Vector3(
                            mapData.RangeMinX + (mapData.RangeMaxX - mapData.RangeMinX) * 0.5f,
                            SceneManager.Instance.m_currSurfaceHeight + 2.5f,
                            mapData.RangeMinZ + (mapData.RangeMaxZ - mapData.RangeMinZ) * 0.5f
                            ),
                        new Vector3(
                            mapData.RangeMaxX - mapData.RangeMinX,
                            5,
                            mapData.RangeMaxZ - mapData.RangeMinZ
                            )
                        );
                }
            }
        }

        /// <summary>
        /// Blocks the nodes under the given positions and passes the changed node indices to
        /// listMethod, which keeps them for DynamicRedoMapEdit. A built map is required. Only m_Map
        /// changes, so CanWalk and the joystick helpers still read the raw mask.
        /// </summary>
        public void DynamicMapEdit(List<Vector3> checkList, Action<List<Vector2>> listMethod)
        {
            listMethod(DynamicFindClosestNodes(checkList));
        }

        /// <summary>
        /// Re-opens exactly the listed nodes. Only nodes that were walkable get listed, so passing
        /// back the list from DynamicMapEdit restores the earlier state.
        /// </summary>
        public void DynamicRedoMapEdit(List<Vector2> ids)
        {
            foreach (Vector2 v in ids)
            {
                m_Map[(int)v.x, (int)v.y].walkable = true;
            }
        }

        private List<Vector2> DynamicFindClosestNodes(List<Vector3> vList)
        {
            List<Vector2> closedNodes = new List<Vector2>();
            foreach (Vector3 pos in vList)
            {
                int x = m_MapStartPosition.x < 0 ? Mathf.FloorToInt((pos.x + Mathf.Abs(m_MapStartPosition.x)) / 0.5f) : Mathf.FloorToInt((pos.x - m_MapStartPosition.x) / 0.5f);
                int z = m_MapStartPosition.y < 0 ? Mathf.FloorToInt((pos.z + Mathf.Abs(m_MapStartPosition.y)) / 0.5f) : Mathf.FloorToInt((pos.z - m_MapStartPosition.y) / 0.5f);

                // Nodes already blocked, including repeats within vList, are not recorded, so the
                // undo list holds only the nodes this call changed.
                if (x >= 0 && x < m_Map.GetLength(0) && z >= 0 && z < m_Map.GetLength(1) && m_Map[x, z].walkable)
                {
                    m_Map[x, z].walkable = false;
                    closedNodes.Add(new Vector2(x, z));
                }
            }
            return closedNodes;
        }
    }
}
