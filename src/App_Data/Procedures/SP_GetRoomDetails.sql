-- The rooms that have beds (Accommodation rows) in building @BuildingID.
SELECT DISTINCT r.RoomID, r.RoomNumber
FROM Accommodation a JOIN Room r ON r.RoomID = a.RoomID
WHERE a.BuildingID = @BuildingID
ORDER BY r.RoomNumber
