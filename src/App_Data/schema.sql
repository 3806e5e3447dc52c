-- The site's database. Orders come from the rest of the order system; an order is Pending until its partner answers.
CREATE TABLE Orders (
    OrderId INTEGER PRIMARY KEY,
    Partner VARCHAR(50) NOT NULL,
    PartnerOrderId VARCHAR(100) NOT NULL,
    OrderStatus VARCHAR(50) NOT NULL DEFAULT 'Pending',
    StatusDateTime DATETIME NULL,
    ShipMethod VARCHAR(100) NULL,
    TrackingNumber VARCHAR(100) NULL
);

CREATE TABLE ApplicationLog (
    LogId INTEGER PRIMARY KEY,
    LogDateTime DATETIME NOT NULL,
    Source VARCHAR(100) NOT NULL,
    Category VARCHAR(100) NOT NULL,
    Message TEXT NULL
);
