/*
 * Runs a stacking round. Each frame with no live block, it spawns a block prefab beside the
 * player, one row above the pile, and attaches a stepping mover. A Space press stops the mover and
 * checks the new block against the one below it: overhanging cells are trimmed and dropped, and a
 * complete miss ends the game. A streak of clean landings grows the block back by one cell through
 * a short cube animation before the next spawn. Game over freezes time, zooms the camera out,
 * stores last and best score in PlayerPrefs and shows the end panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class FallingCubesController : MonoBehaviour {

    public GameObject camerac;
    public UILabel scoreText;
    public UILabel lblLastScore;
    public UILabel lblBestScore;

    public GameObject advertisementController;
    public GameObject endGamePanel;
    public GameObject scoreObj;

    public GameObject audioController;

    public GameObject player;

    /// <summary>
    /// World y of the next spawned block. It starts at -4 and rises 0.49 per spawn.
    /// </summary>
    private float posY = -4;
    /// <summary>
    /// Cell count of the next block and part of the prefab name. It starts at 9, the widest, and is
    /// reset to the remaining child count after each landing.
    /// </summary>
    private int sizeOfBlock = 9;

    private float blockStartPosX = -5.6f;
    private GameObject block;

    private bool move;
    /// <summary>
    /// True when no block is moving, which lets Update spawn one. It starts true so the first frame
    /// spawns.
    /// </summary>
    private bool isBlockDead = true;
    /// <summary>
    /// Counts landings without trimming. A trim resets it to 0 before the increment in
    /// isTopOnTheBlock.
    /// </summary>
    private int successCount = 0;

    private GameObject cube;
    /// <summary>
    /// True while the growth cube is sliding. Spawning and taps both wait for it to finish.
    /// </summary>
    private bool cubeTransform;

    /// <summary>
    /// Order matters: the last entry is the current block and the one before it is the top of the
    /// pile.
    /// </summary>
    private List<GameObject> blocks = new List<GameObject>();

    public GameObject initialBlock;

    private Vector3 duplicateBlockStartPos;

    private int direction;
    private Vector3 endPos;

    private int score;
    /// <summary>
    /// Parity tracker for the moving block against the pile. Odd means overlapping now, and each
    /// change of state adds one.
    /// </summary>
    private int intersection = 0;

    void Start()
    {
        // The scene block seeds the pile, so the first spawned block is compared with it.
        blocks.Add(initialBlock);
        NGUITools.SetActive(endGamePanel, false);
        NGUITools.SetActive(scoreObj, true);
        // Time.timeScale is global and persists across scene loads, so a freeze left by gameOver
        // is undone here.
        Time.timeScale = 1;
        scoreText.text = score.ToString();
    }


	void Update () {

        // A timeScale of 0 marks game over. Update still runs, so the camera widens by 0.15 per
        // frame until size 10, and any moving block is destroyed.
        if (Time.timeScale == 0 && camerac.GetComponent<Camera>().orthographicSize < 10)
        {
            if (block != null)
            {
                Destroy(block);
            }
            camerac.GetComponent<Camera>().orthographicSize += 0.15f;
        }

        if (isBlockDead && !cubeTransform && Time.timeScale != 0)
        {
            // The int overload returns 0 or 1.
            direction = UnityEngine.Random.Range(0, 2);
            // create new block above the last element of the pile
            string path_block = "block" + sizeOfBlock;

            // choose directino to fall acording to random number: 0 - right, 1 - left

            blockStartPosX = 0.1f;

            // Starts at 0.1 and steps 0.5 until past 5 units from the player. With the player at x
            // 0, direction 0 ends at -5.4 and direction 1 at 5.1.
            if (direction == 0)
            {
                while (blockStartPosX > player.transform.position.x - 5)
                    blockStartPosX -= 0.5f;
            }
            else
            {
                while (blockStartPosX < player.transform.position.x + 5)
                    blockStartPosX += 0.5f;
            }

            // Loads a prefab named by the width, for example "block9". The cast fails if Resources
            // has no such prefab.
            block = (GameObject)Instantiate(Resources.Load(path_block), new Vector3(blockStartPosX, posY), Quaternion.identity);
            blocks.Add(block);

            // the block should move
            move = true;

            // calculate position of the next block
            posY += 0.49f;

            isBlockDead = false;

            // move to a direction right/left
            if (move && direction == 0 && block != null && block.GetComponent<RightDiscreteMove>() == null)
            {
                block.AddComponent<RightDiscreteMove>();
            }
            else if (move && direction == 1 && block != null && block.GetComponent<LeftDiscreteMove>() == null)
            {
                block.AddComponent<LeftDiscreteMove>();
            }
            // A fresh block starts outside the pile, so the parity count restarts.
            intersection = 0;
        }

        // transform the size of the cube
        if (cubeTransform)
        {
            // Slides the cube toward endPos at 2 units per second and tells SwipeHandler how much
            // distance is left.
            cube.transform.position = Vector3.MoveTowards(cube.transform.position, endPos, Time.deltaTime * 2);
            player.GetComponent<SwipeHandler>().move(endPos.x - cube.transform.position.x);
             
            isBlockDead = false;
            // MoveTowards lands exactly on its target, so this equality holds on the arriving
            // frame.
            if (cube.transform.position.x == endPos.x && cubeTransform)
            {
                player.GetComponent<SwipeHandler>().stop();
                string path_block = "block" + sizeOfBlock + " 1";
                // The widened prefab "block{n} 1" goes at posY - 0.49, the row of the block just
                // placed, because posY already advanced when that block spawned.
                block = (GameObject)Instantiate(Resources.Load(path_block), new Vector3(duplicateBlockStartPos.x, posY - 0.49f), Quaternion.identity);

                blocks.Add(block);
                Destroy(cube);
                cubeTransform = false;
                // Clearing cubeTransform and setting isBlockDead lets the next frame spawn the
                // following block.
                isBlockDead = true;
                move = false;
            }
        }

        // Taps are ignored while the growth cube is animating.
        if(Input.GetKeyUp(KeyCode.Space) && !cubeTransform)
        {
            OnTap();
        }

        // The spawn branch above has always added a block by the time the frame reaches here, so
        // at least two entries exist.
        int size = blocks.Count;
        isBlockOutOfScene(blocks[size - 2], blocks[size - 1]);
        // An even, nonzero count means the block entered the pile's box and left it again without
        // a tap. For example, entering makes 1 and leaving makes 2, which ends the game.
        if (intersection != 0 && intersection % 2 == 0 )
            gameOver();
    }

    /// <summary>
    /// Advances intersection only when the overlap state changes: even plus overlapping gives odd,
    /// and odd plus apart gives even.
    /// </summary>
    private void isBlockOutOfScene(GameObject block1, GameObject block2)
    {
        if (block1 == null || block2 == null)
            return;

        if (block1.GetComponent<BoxCollider2D>().bounds.Intersects(block2.GetComponent<BoxCollider2D>().bounds) && intersection % 2 == 0)
        {
            intersection++;
        }
        else if (!block1.GetComponent<BoxCollider2D>().bounds.Intersects(block2.GetComponent<BoxCollider2D>().bounds) && intersection % 2 == 1)
        {
            intersection++;
        }
    }

    /// <summary>
    /// Returns false if block2 misses block1 entirely. Otherwise it trims block2's cells that hang
    /// past block1's end cells by more than 0.25 in x, then returns true, scores the streak and may
    /// start a growth animation. Trimming every cell also returns false.
    /// </summary>
    private bool isTopOnTheBlock(GameObject block1, GameObject block2)
    {

        if (block1.GetComponent<BoxCollider2D>().bounds.Intersects(block2.GetComponent<BoxCollider2D>().bounds))
        {
            // Left end of the pile. Each trimmed cell is unparented by addGravity, so GetChild(0)
            // is the next leftmost cell on the following pass.
            Bounds pileBounds = block1.transform.GetChild(0).GetComponent<BoxCollider2D>().bounds;
            bool trimming = true;
            while (trimming)
            {
                if (block2.transform.childCount == 0)
                {
                    return false;
                }
                Bounds blockBounds = block2.transform.GetChild(0).GetComponent<BoxCollider2D>().bounds;
                // Example: pile edge center 0 and block cells at -1, -0.5 and 0. Cell -1 is
                // trimmed (0 > -0.75), then -0.5 (0 > -0.25), and 0 stops the loop.
                if (pileBounds.center.x > blockBounds.center.x + 0.25f)
                {
                    block2.GetComponent<BlockFallingApart>().enabled = true;
                    block2.GetComponent<BlockFallingApart>().addGravity(0);
                    audioController.GetComponent<AudioController>().playBlockFall();
                    BoxCollider2D collider = block2.GetComponent<BoxCollider2D>();
                    // Width drops by 1 and the offset moves 0.5 right, so the collider's right
                    // edge, offset + size/2, stays where it was.
                    collider.size = new Vector2(collider.size.x - 1, collider.size.y);
                    block2.GetComponent<BoxCollider2D>().offset= new Vector2(collider.offset.x + 0.5f, collider.offset.y);
                    successCount = 0;
                }
                else
                {
                    trimming = false;
                }
            }

            int size = block1.transform.childCount;
            // Same check for the right end, using the last child of each block.
            pileBounds = block1.transform.GetChild(size - 1).GetComponent<BoxCollider2D>().bounds;
            trimming = true;
            while (trimming)
            {
                if (block2.transform.childCount == 0)
                {
                    return false;
                }
                Bounds blockBounds = block2.transform.GetChild(block2.transform.childCount - 1).GetComponent<BoxCollider2D>().bounds;
                if (pileBounds.center.x < blockBounds.center.x - 0.25f)
                {
                    block2.GetComponent<BlockFallingApart>().enabled = true;
                    block2.GetComponent<BlockFallingApart>().addGravity(block2.transform.childCount - 1);
                    audioController.GetComponent<AudioController>().playBlockFall();
                    BoxCollider2D collider = block2.GetComponent<BoxCollider2D>();
                    collider.size = new Vector2(collider.size.x - 1, collider.size.y);
                    // Mirror of the left case: the offset moves 0.5 left, so the collider's left
                    // edge stays fixed.
                    block2.GetComponent<BoxCollider2D>().offset = new Vector2(collider.offset.x -0.5f, collider.offset.y);
                    successCount = 0;
                }
                else
                {
                    trimming = false;
                }
            }

            sizeOfBlock = block2.transform.childCount;
            // After Constants.SuccessCount clean landings, a block narrower than 9 grows by one
            // cell. sizeOfBlock is raised here, so the next prefab is one wider.
            if (successCount >= Constants.SuccessCount && sizeOfBlock != 9)
            {
                sizeOfBlock++;
                cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
                if (direction == 1)
                {
                    // Blocks that moved left grow on their first cell and the cube slides 0.5
                    // further left.
                    cube.transform.position = block2.transform.GetChild(0).transform.position;
                    cube.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    endPos = new Vector3(cube.transform.position.x - 0.5f, cube.transform.position.y, cube.transform.position.z);
                    float dupPosX = block2.transform.position.x;
                    if (sizeOfBlock == 6)
                        dupPosX = block2.transform.position.x + 0.5f;
                    else if (sizeOfBlock == 8 || sizeOfBlock == 7 || sizeOfBlock == 5 || sizeOfBlock == 4 || sizeOfBlock == 3 || sizeOfBlock == 2 || sizeOfBlock == 9)
                        dupPosX = block2.transform.position.x - 0.5f;

                    duplicateBlockStartPos = new Vector3(dupPosX, block2.transform.position.y, block2.transform.position.z);
                }                
                else
                {
                    // sizeOfBlock was just raised from the child count n, so n - 1 is the last
                    // cell. The cube slides 0.5 right from there.
                    cube.transform.position = block2.transform.GetChild(sizeOfBlock - 2).transform.position;
                    cube.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    endPos = new Vector3(cube.transform.position.x + 0.5f, cube.transform.position.y, cube.transform.position.z);
                    float dupPosX = block2.transform.position.x;
                    if(sizeOfBlock == 2 || sizeOfBlock == 3 || sizeOfBlock == 4 || sizeOfBlock == 5 || sizeOfBlock == 7 || sizeOfBlock == 8 || sizeOfBlock == 9)
                        dupPosX = block2.transform.position.x;
                    else if (sizeOfBlock == 6)
                        dupPosX = block2.transform.position.x + 1f;

                    duplicateBlockStartPos = new Vector3(dupPosX, block2.transform.position.y, block2.transform.position.z);
                }
                
                cubeTransform = true;
                audioController.GetComponent<AudioController>().playFriction();
            }
            // After a trim this makes the streak 1, so no note plays.
            successCount++;
            if(successCount >= 2)
            { 
                // The streak picks one of 16 notes in a loop: a successCount of 2 gives note 0, 17
                // gives 15 and 18 gives 0 again.
                int note = (successCount - 2) % 16;
                audioController.GetComponent<AudioController>().play(note);
            }
            return true;
        }
        return false;
    }

    private void OnTap()
    {

        // Both mover kinds are disabled, because the block carries whichever one was added at
        // spawn.
        if (block.GetComponent<LeftDiscreteMove>() != null)
        {
            block.GetComponent<LeftDiscreteMove>().enabled = false;
        }
        if (block.GetComponent<RightDiscreteMove>() != null)
        {
            block.GetComponent<RightDiscreteMove>().enabled = false;
        }
        // check if the block is on top of another
        int size = blocks.Count;
        // The isBlockDead check stops a second tap from scoring the same block twice.
        if (size > 1 && !isBlockDead)
        {
            if(isTopOnTheBlock(blocks[size - 2], blocks[size - 1]))
            {
                score++;
                scoreText.text = score.ToString();
            }   
            else
                gameOver();
        }else if (!isBlockDead)
        {
            score++;
            scoreText.text = score.ToString();
        }
        isBlockDead = true;
    }

    public void gameOver()
    {
        // Removes the current block, the last entry, before freezing time.
        Destroy(blocks[blocks.Count-1]);
        Time.timeScale = 0;
        // The overlap count is spent, so an untapped pass ends the game once, not on every later
        // frame.
        intersection = 0;
        PlayerPrefs.SetInt("LastScore", score);
        int bestScore = PlayerPrefs.GetInt("BestScore", 0);
        // Best score is read with a default of 0, so the first game always sets it.
        if (score > bestScore)
        {
            bestScore = score;
            PlayerPrefs.SetInt("BestScore", score);
        }
        lblLastScore.text = score.ToString();
        lblBestScore.text = bestScore.ToString();
        showAdvertisement();
        NGUITools.SetActive(endGamePanel, true);
        NGUITools.SetActive(scoreObj, false);
    }

    private void showAdvertisement()
    {
        // The play counter persists in PlayerPrefs, so every fifth game over across sessions shows
        // an interstitial.
        int plays = PlayerPrefs.GetInt("Plays", 0);
        plays = plays + 1;
        PlayerPrefs.SetInt("Plays", plays);
        if (plays % 5 == 0)
        {
            advertisementController.GetComponent<AdvertisementController>().ShowInterstitialAd();

        }

    }

}
