-- The active items of monitor @EquipmentMonitorID that are not mobilised and have no mobilised day between @StartDate and @EndDate.
SELECT d.EquipmentMonitorID, d.Equipment_ItemID, t.EquipmentTypeName, e.EquipmentName, d.IsActive, e.Capcity,
    CASE WHEN p.EuipmentOwner = 1 THEN 'Zenbrook-Own' ELSE s.EquipSupplierName END AS EquipmentGroup,
    CASE p.EuipmentOwner WHEN 1 THEN 'Zenbrook-Own' WHEN 2 THEN 'Supplier' END AS EuipmentOwnerType
FROM Equipment_ItemDetail d
LEFT JOIN Equipment e ON e.EquipmentID = d.EquipmentID
LEFT JOIN EquipmentType t ON t.EquipmentTypeID = e.EquipmentTypeID
LEFT JOIN Equipment_Procurement p ON p.Equipment_ProcurementID = d.Equipment_ProcurementID
LEFT JOIN Equipment_Supplier s ON s.EquipSupplierID = p.EquipSupplierID
WHERE d.EquipmentMonitorID = @EquipmentMonitorID AND d.IsActive = 1
    AND NOT EXISTS (SELECT 1 FROM EquipmentItemMobalization m
        WHERE m.Equipment_ItemID = d.Equipment_ItemID AND m.EquipmentMonitorID = @EquipmentMonitorID AND m.Status = 1)
    AND NOT EXISTS (SELECT 1 FROM EquipmentMonitorItem i
        WHERE i.Equipment_ItemID = d.Equipment_ItemID AND i.MobalizationStatus = 1
        AND date(i.StartDate) BETWEEN date(@StartDate) AND date(@EndDate))
